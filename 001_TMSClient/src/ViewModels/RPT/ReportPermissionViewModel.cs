/*
 * Edit dialog for one row of t_organization, with a role picker beside it. Query loads the row for
 * Id into the Data dictionary that the view binds to. Save reads the edited values back from Data
 * and posts them to "/organization/add" when Data's ID is null, or to "/organization/update"
 * otherwise. Either way it closes the dialog with DialogResult true on success. SelectRole fills
 * RoleName and RoleId from a SelectRoleWindow, and Visibility follows whether Id is set.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.ViewModels.CF;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels.RPT
{
    public class ReportPermissionViewModel : NotificationObject
    {
        private int? _id;
        private string _roleName;
        private string _roleId;
        private Dictionary<string, dynamic> _data;

        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// 选择角色
        /// </summary>
        public DelegateCommand SelectRoleCommand { get; private set; }
        #region prop
        public int? Id
        {
            get { return _id; }
            // Visibility is computed from Id, so its change is raised here too; otherwise bound
            // controls would not update when Id changes.
            set { _id = value; RaisePropertyChanged("Id"); RaisePropertyChanged("Visibility"); }
        }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName
        {
            get { return _roleName; }
            // Clearing the name to null, empty or whitespace also clears RoleId, so a role id
            // never remains without its name.
            set { _roleName = value; if (string.IsNullOrWhiteSpace(_roleName)) { RoleId = string.Empty; } RaisePropertyChanged("RoleName"); }
        }
        /// <summary>
        /// 角色ID
        /// </summary>
        public string RoleId
        {
            get { return _roleId; }
            set { _roleId = value; RaisePropertyChanged("RoleId"); }
        }

        public Dictionary<string, dynamic> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        #endregion
        #region inop
        /// <summary>
        /// Returns WPF Visibility names as strings: "Collapsed" while Id is null (a new record) and
        /// "Visible" once an Id is set.
        /// </summary>
        public string Visibility
        {
            get
            {
                return Id == null ? "Collapsed" : "Visible";
            }
        }
        #endregion
        public ReportPermissionViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.SaveCommand = new DelegateCommand<Window>(Save);
            this.CloseCommand = new DelegateCommand<Window>(CloseWindown);
            this.SelectRoleCommand = new DelegateCommand(SelectRole);
        }
        /// <summary>
        /// 选择角色
        /// </summary>
        public void SelectRole()
        {
            SelectRoleWindow win = new SelectRoleWindow();
            // Only an OK result from the role dialog changes the current role; cancel keeps it.
            var dialogResult = win.ShowDialog();
            if (dialogResult == true)
            {
                try
                {
                    // If the dialog's DataContext is not a SelectRoleViewModel, the cast gives
                    // null and the resulting exception is shown as a message.
                    var roleName = (win.DataContext as SelectRoleViewModel).RoleName;
                    var roleId = (win.DataContext as SelectRoleViewModel).RoleId;
                    // RoleName is set before RoleId because setting an empty RoleName clears
                    // RoleId; in the reverse order the id picked in the dialog could be wiped.
                    RoleName = roleName;
                    RoleId = roleId;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public void Query()
        {
            try
            {
                // The "?" placeholder is bound to Id from the parameter array rather than pasted
                // into the SQL.
                var sql = @"
                            select
                                o.id,
	                            o.name,
	                            o.alias,
	                            o.type,
	                            o.address,
	                            o.contact,
                                o.status,
                                o.memo,
	                            o.phone
                            from
	                            t_organization o where o.id = ?";
                // Save reads upper-case keys such as "ID", "NAME" and "STATUS" from this
                // dictionary, so the loaded data must use those keys.
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            // Nothing has been loaded, so there is nothing to save.
            if (Data == null)
            {
                return;
            }
            try
            {
                // A null ID means a new organization; any other value updates that row. A missing
                // key throws KeyNotFoundException, which is shown by the catch below.
                var id = Converter.Convert<int?>(Data["ID"]);
                if (id == null)//add
                {
                    // The add payload has no id and no status; the update payload below has both.
                    var param = new
                    {
                        name = Converter.Convert<string>(Data["NAME"]),
                        alias = Converter.Convert<string>(Data["ALIAS"]),
                        type = Converter.Convert<string>(Data["TYPE"]),
                        address = Converter.Convert<string>(Data["ADDRESS"]),
                        contact = Converter.Convert<string>(Data["CONTACT"]),
                        phone = Converter.Convert<string>(Data["PHONE"]),
                        memo = Converter.Convert<string>(Data["MEMO"])

                    };
                    // Name and type are required before any request is sent.
                    if (string.IsNullOrWhiteSpace(param.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Required", "Lang.Name"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(param.type))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Required", "Lang.Types"));
                        return;
                    }
                    var json = JsonConvert.SerializeObject(param);
                    var result = DataRequest.Post<int?>("/organization/add", json, alert: true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.AddSuccess"));
                        // Setting DialogResult closes the dialog and tells the caller to refresh.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.AddFailed"));
                    }
                }
                else//update
                {
                    var param = new
                    {
                        id = id,
                        name = Converter.Convert<string>(Data["NAME"]),
                        alias = Converter.Convert<string>(Data["ALIAS"]),
                        type = Converter.Convert<string>(Data["TYPE"]),
                        address = Converter.Convert<string>(Data["ADDRESS"]),
                        contact = Converter.Convert<string>(Data["CONTACT"]),
                        phone = Converter.Convert<string>(Data["PHONE"]),
                        status = Converter.Convert<string>(Data["STATUS"]),
                        memo = Converter.Convert<string>(Data["MEMO"])
                    };
                    if (string.IsNullOrWhiteSpace(param.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Required", "Lang.Name"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(param.type))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Required", "Lang.Types"));
                        return;
                    }
                    // Status is required only when updating.
                    if (string.IsNullOrWhiteSpace(param.status))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Required", "Lang.State"));
                        return;
                    }
                    var json = JsonConvert.SerializeObject(param);
                    var result = DataRequest.Post<int?>("/organization/update", json, alert: true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes without a DialogResult, so the caller sees a cancel.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
