/*
 * A view model for the order-input preset dialog, holding six boolean options (read weight,
 * express type, service type, destination, electronic scale, auto print). LoadCommand copies the
 * stored OrderInputPreSettingModel into the bound properties. SaveCommand writes them back and
 * persists through SerializeUtils. Save and Cancel close the dialog by setting its DialogResult,
 * so the opener's ShowDialog returns true or false.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class OrderInputPreSetting : NotificationObject
    {
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }

        /// <summary>
        /// 加载预设置
        /// </summary>
        public DelegateCommand LoadCommand { get; private set; }

        #region 绑定字段
        /// <summary>
        /// 读取重量时
        /// </summary>
        private bool _isReadWeight;
        public bool IsReadWeight
        {
            get { return _isReadWeight; }
            set
            {
                _isReadWeight = value;
                RaisePropertyChanged("IsReadWeight");
            }
        }

        /// <summary>
        /// 读取快件类型时
        /// </summary>
        private bool _isReadExpressModel;
        public bool IsReadExpressModel
        {
            get { return _isReadExpressModel; }
            set
            {
                _isReadExpressModel = value;
                RaisePropertyChanged("IsReadExpressModel");
            }
        }

        /// <summary>
        /// 读取服务类型时
        /// </summary>
        private bool _isReadServiceType;
        public bool IsReadServiceType
        {
            get { return _isReadServiceType; }
            set
            {
                _isReadServiceType = value;
                RaisePropertyChanged("IsReadServiceType");
            }
        }

        /// <summary>
        /// 读取目的站时
        /// </summary>
        private bool _isReadDes;
        public bool IsReadDes
        {
            get { return _isReadDes; }
            set
            {
                _isReadDes = value;
                RaisePropertyChanged("IsReadDes");
            }
        }

        /// <summary>
        /// 是否启用电子称读重
        /// </summary>
        private bool _isElectronicBalanceWeight;
        public bool IsElectronicBalanceWeight
        {
            get { return _isElectronicBalanceWeight; }
            set
            {
                _isElectronicBalanceWeight = value;
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }

        /// <summary>
        /// 是否自动打印
        /// </summary>
        private bool _isAutoPrint;
        public bool IsAutoPrint
        {
            get { return _isAutoPrint; }
            set
            {
                _isAutoPrint = value;
                RaisePropertyChanged("IsAutoPrint");
            }
        }
        #endregion

        public OrderInputPreSetting()
        {
            // Save and Cancel take the dialog Window as the command parameter so they can set its
            // DialogResult; Load takes none and is meant to run when the dialog opens.
            SaveCommand = new DelegateCommand<Window>(Save);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            LoadCommand = new DelegateCommand(Load);
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        public void Load()
        {
            // Copies each stored option into its property, raising change notification so the
            // checkboxes show the saved state.
            var value = SerializeUtils.Get<OrderInputPreSettingModel>();

            IsReadWeight = value.IsReadWeight;
            IsReadExpressModel = value.IsReadExpressModel;
            IsReadServiceType = value.IsReadServiceType;
            IsReadDes = value.IsReadDes;
            IsAutoPrint = value.IsAutoPrint;
            IsElectronicBalanceWeight = value.IsElectronicBalanceWeight;
        }

        /// <summary>
        /// 保存序列化
        /// </summary>
        /// <param name="window"></param>
        public void Save(Window window)
        {
            // Writes the six options onto the model returned by SerializeUtils.Get, then calls
            // SerializeUtils.Save for that type with no instance argument.
            OrderInputPreSettingModel value = SerializeUtils.Get<OrderInputPreSettingModel>();

            value.IsReadWeight = IsReadWeight;
            value.IsReadExpressModel = IsReadExpressModel;
            value.IsReadServiceType = IsReadServiceType;
            value.IsReadDes = IsReadDes;
            value.IsAutoPrint = IsAutoPrint;
            value.IsElectronicBalanceWeight = IsElectronicBalanceWeight;

            SerializeUtils.Save<OrderInputPreSettingModel>();

            // Setting DialogResult on a dialog opened with ShowDialog closes it and makes
            // ShowDialog return true.
            window.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="window">对话</param>
        public void Cancel(Window window)
        {
            // A false DialogResult closes the dialog without touching the stored settings.
            window.DialogResult = false;
        }
    }
}
