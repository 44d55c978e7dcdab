/*
 * Backs a dialog for adding a role. query loads one t_role row by Id into the Data dictionary and
 * does nothing when Id is unset. Add reads NAME and DESCRIPTION from Data, checks the name and
 * posts both to /role/add, setting the window's DialogResult to true on success. Close shuts the
 * window without a result.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class RolePermissionsAddViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        private int? _id;
        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private Dictionary<string, object> _data = new Dictionary<string, object>();
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }


        public RolePermissionsAddViewModel()
        {
            QueryCommand = new DelegateCommand(query);
            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        /// <summary>
        /// 加载该角色
        /// </summary>
        public void query()
        {
            // Without an Id there is no role to load, so Data keeps its current contents.
            if (!Id.HasValue)
            {
                return;
            }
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

                // The Id is bound to the ? placeholder rather than formatted into the SQL text.
                this.Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // After the message the exception is rethrown, so the command's caller also sees
                // the failure. Add, by contrast, only shows it.
                throw;
            }
        }

        public void Add(Window win)
        {
            try
            {
                // Only name and description are sent. A missing NAME key throws
                // KeyNotFoundException, which the catch reports, while a missing DESCRIPTION sends
                // null.
                var role = new { name = Converter.Convert<string>(Data["NAME"]), description = Data.ContainsKey("DESCRIPTION") ? Converter.Convert<string>(Data["DESCRIPTION"]) : null };

                if (string.IsNullOrWhiteSpace(role.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.RoleName"));
                    return;
                }

                var param = JsonConvert.SerializeObject(role);

                var response = DataRequest.Post<int?>("/role/add", param);

                if (response.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    // Setting DialogResult closes a window opened with ShowDialog and makes that
                    // call return true. On failure the window stays open for another try.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Close(Window win)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            win.Close();
        }
    }
}
