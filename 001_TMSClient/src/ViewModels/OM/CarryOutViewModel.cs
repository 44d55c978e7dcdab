/*
 * Dialog that marks one main waybill finished, with a memo. The update command posts Id and Memo
 * as JSON to "/mainwaybill/finish". On success it sets the window's DialogResult to true, which
 * closes the dialog and tells the caller it succeeded. The caller must set Id before the dialog
 * runs.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.OM
{
    public class CarryOutViewModel : NotificationObject
    {
        private int? _id;
        private string _memo;
        #region Commands
        public DelegateCommand<Window> UpdateCommand { get; private set; }

        public DelegateCommand<Window> CloseCommand { get; private set; }
        #endregion

        #region Props
        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }
        #endregion
        #region RelayCommand
        public CarryOutViewModel()
        {
            this.UpdateCommand = new DelegateCommand<Window>(update);
            this.CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
        #endregion
        #region Funcs

        public void update(Window win)
        {
            try
            {
                var id = Converter.Convert<int?>(Id);

                // Without an id, the user is prompted and no request is sent.
                if (id == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.MainWayBill"));
                    return;
                }
                var param = new
                {
                    id = id,
                    memo = Memo
                };

                var json = JsonConvert.SerializeObject(param);
                // Memo may be null and is then sent as a JSON null.
                var result = DataRequest.Post<int?>("/mainwaybill/finish", json, alert: true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.RunSuccess"));
                    // Setting DialogResult closes a window shown with ShowDialog and makes
                    // ShowDialog return true.
                    win.DialogResult = true;
                }
                else
                {
                    // On failure the dialog stays open so the user can retry or close it.
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes the window without setting DialogResult, so ShowDialog returns false to the
        /// caller.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
        #endregion
    }
}
