/*
 * Backs the dialog that adds a waybill number together with an express model code. Add checks that
 * both bound values are filled and posts them as JSON to "/waybillnumber/add". On success it sets
 * the window's DialogResult to true, so the caller's ShowDialog returns true. Nothing is loaded
 * beforehand; both values come straight from the bound properties.
 */
using System;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using NLog;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.Views;

namespace TMS.Client.ViewModels
{
    public class WaybillNumberAddViewModel : NotificationObject
    {
        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        /// <summary>
        /// 关闭命令
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }

        private string _waybillNum;
        /// <summary>
        /// 运单号
        /// </summary>
        public string WaybillNum
        {
            get
            {
                return _waybillNum;
            }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }

        private string _expressModelCode;
        /// <summary>
        /// 快递模板编码
        /// </summary>
        public string ExpressModelCode
        {
            get
            {
                return _expressModelCode;
            }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }

        public WaybillNumberAddViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        public void Add(Window win)
        {
            try
            {
                // The values are copied into an anonymous type whose property names,
                // expressModelCode and waybillNum, become the JSON keys.
                var t = new
                {
                    expressModelCode = Converter.Convert<string>(ExpressModelCode),
                    waybillNum = Converter.Convert<string>(WaybillNum)
                };
                // Blank means null, empty or whitespace only. The code is checked before the
                // number, and only the first gap is reported.
                if (string.IsNullOrWhiteSpace(t.expressModelCode))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ExpressModel"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(t.waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                    return;
                }
                string parameterJson = Newtonsoft.Json.JsonConvert.SerializeObject(t);
                var result = DataRequest.Post<int?>("/waybillnumber/add", parameterJson);

                // Any status other than "success" shows the failure text and keeps the dialog open
                // for correction.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed"));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes without a DialogResult, so ShowDialog returns false.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
