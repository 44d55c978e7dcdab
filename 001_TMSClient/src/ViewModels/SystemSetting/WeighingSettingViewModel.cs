using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.SystemSetting
{
    public class WeighingSettingViewModel : NotificationObject
    {
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        public WeighingSettingViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
        }

        /// <summary>
        /// 数据接受委托
        /// </summary>
        public static System.Action<SizeCountingData> DataReceived { get; set; }

        /// <summary>
        /// 按钮文本
        /// </summary>
        private string _btnText = "开启服务";

        public string BtnText
        {
            get { return _btnText; }
            set { _btnText = value; RaisePropertyChanged("BtnText");}
        }

        /// <summary>
        /// ip地址
        /// </summary>
        private string _ipAddress = "127.0.0.1";

        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; RaisePropertyChanged("IpAddress"); }
        }

        /// <summary>
        /// 端口
        /// </summary>
        private int _port = 11211;

        public int Port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("Port"); }
        }

        private void Save()
        {
            // The values go into static members, so they apply to the whole application rather
            // than to this view model.
            SizeCountingHelper.IP = IpAddress;
            SizeCountingHelper.Port = Port;
            MessageBox.Show(Language.Get("Lang.Restart"));
        }
    }
}
