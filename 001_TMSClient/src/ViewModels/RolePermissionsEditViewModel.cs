/*
 * Backs the role edit dialog. The caller sets Id, QueryCommand loads that role into Data, and
 * UpdateCommand posts the edited name, description and status to /role/update. Query does nothing
 * while Id is null, and update does nothing while Data is null, so they must run in that order. A
 * "success" status sets DialogResult to true, which the role list treats as the signal to reload.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using System.Windows;

namespace TMS.Client.ViewModels
{
    public class RolePermissionsEditViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        private int? _id;

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private Dictionary<string, object> _data;

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        public RolePermissionsEditViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(Close);
        }
        /// <summary>
        /// Reads one t_role row by Id into Data, keyed by upper-case column names. The permission
        /// column is loaded here but is not part of what update sends.
        /// </summary>
        public void Query()
        {
            if (Id == null)
                return;
            try
            {
                string sql = @"
                                select
	                                t.id,
	                                t.name,
	                                t.description,
	                                t.permission,
	                                t.status
                                from
	                                t_role t where t.id=?";
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox .Show(ex.Message);
            }

        }
        /// <summary>
        /// Requires a non-blank name and an ID, then serialises the four fields to JSON and posts
        /// them. Any exception, including a key missing from Data, is shown in a message box and
        /// leaves the window open.
        /// </summary>
        public void update(Window win)
        {
            if (Data == null)
                return;
            try
            {
                var info = new
                {
                    id = Converter.Convert<int?>(Data["ID"]),
                    name = Converter.Convert<string>(Data["NAME"]),
                    description = Converter.Convert<string>(Data["DESCRIPTION"]),
                    status = Converter.Convert<int?>(Data["STATUS"])
                };
                if (string.IsNullOrWhiteSpace(info.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.RoleName"));
                    return;
                }
                if (!info.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.RoleId"));
                    return;
                }
                string jsonStr = JsonConvert.SerializeObject(info);
                Result<int?> result = DataRequest.Post<int?>("/role/update", jsonStr, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    // Unlike the success path, a failure leaves DialogResult unset, so the dialog
                    // stays open for another try.
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Closes without setting DialogResult, so the caller's ShowDialog returns false and the
        /// role list is not reloaded.
        /// </summary>
        public void Close(Window win)
        {
            win.Close();
        }
    }   
}
