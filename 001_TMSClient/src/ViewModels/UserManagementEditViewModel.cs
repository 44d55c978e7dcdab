/*
 * Backs the dialog that edits one user. Query loads the user's row and roles by Id, SelectRole
 * picks roles through SelectRoleWindow, and update posts the edited fields to "/user/update". Id
 * must be set before QueryCommand runs, and update does nothing until Query has filled Data. A
 * successful update sets the window's DialogResult to true, which makes
 * UserManagementListViewModel reload its grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using NLog;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.ViewModels.CF;
using TMS.Client.Views;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels
{
    public class UserManagementEditViewModel : NotificationObject
    {
        /// <summary>
        /// 查询命令
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 修改命令
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        /// <summary>
        /// 关闭命令
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }
        /// <summary>
        /// 选择角色
        /// </summary>
        public DelegateCommand SelectRoleCommand { get; private set; }

        /// <summary>
        /// True when the current user holds the "W_User" permission; set once in the constructor.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        /// <summary>
        /// Holds "Visible" or "Collapsed", the names of WPF Visibility values, chosen from
        /// IsDisplayM in the constructor.
        /// </summary>
        private string _userAuth;
        public string UserAuth
        {
            get
            {
                return _userAuth;
            }
            set
            {
                _userAuth = value;
                RaisePropertyChanged("UserAuth");
            }
        }

        private string _roleName;
        public string RoleName
        {
            get
            {
                return _roleName;
            }
            set
            {
                _roleName = value;
                // Clearing the name also clears RoleId, so setting RoleName to "  " leaves RoleId
                // as "". Callers that set both must set RoleName first, or this line wipes the id
                // they just stored.
                if (string.IsNullOrWhiteSpace(_roleName))
                {
                    RoleId = string.Empty;
                }
                RaisePropertyChanged("RoleName");
            }
        }

        private string _roleId;
        public string RoleId
        {
            get
            {
                return _roleId;
            }
            set
            {
                _roleId = value;
                RaisePropertyChanged("RoleId");
            }
        }

        /// <summary>
        /// The list view model assigns this before showing the window, and Query binds it as the
        /// only SQL parameter.
        /// </summary>
        private int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// The loaded user row, read with upper-case column keys such as "ROLE_NAME". It is null
        /// until Query succeeds, and while it is null update returns without posting.
        /// </summary>
        private Dictionary<string, object> _data;
        public Dictionary<string, object> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        public UserManagementEditViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_User");
            if (IsDisplayM) UserAuth = "Visible"; else UserAuth = "Collapsed";
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            SelectRoleCommand = new DelegateCommand(SelectRole);
        }
        public void SelectRole()
        {
            // ShowDialog blocks until the role window closes, and its bool? result is true only
            // when that window set DialogResult to true, so a cancel changes nothing.
            var win = new SelectRoleWindow();
            var result = win.ShowDialog();
            if (result.HasValue && result == true)
            {
                try
                {

                    // These locals shadow the properties, hence the this. below. If DataContext is
                    // not a SelectRoleViewModel, the as cast gives null and the member access
                    // throws into the catch.
                    var RoleName = (win.DataContext as SelectRoleViewModel).RoleName;
                    var RoleId = (win.DataContext as SelectRoleViewModel).RoleId;
                    this.RoleName = RoleName;
                    this.RoleId = RoleId;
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
                // The Oracle subquery outer-joins each user to its roles with (+) and uses
                // wmsys.wm_concat to join role names and ids into comma-separated strings, so
                // roles 2 "Admin" and 5 "Clerk" give "Admin,Clerk" and "2,5". The outer left join
                // keeps users with no roles, whose role columns are then null.
                string sql = @"
                               select s.id,
                                    s.name,
                                    s.account,
                                    s.organization_id,
                                    s.departmant,
                                    s.kind,
                                    s.status,
                                    s.gender,
                                    s.birthday,
                                    s.phone,
                                    s.email,
                                    s.qq,
                                    s.wechat,
                                    s.skype,
                                    s.msn,
                                    s.memo,
                                    t.role_name,
                                    t.role_id
                               from t_user s
                               left join (select u.id, wmsys.wm_concat(r.name) role_name,wmsys.wm_concat(r.id) role_id
                                            from t_user u, t_user_role ur, t_role r
                                           where u.id = ur.user_id(+)
                                             and ur.role_id = r.id(+)
                                           group by u.id) t
                                 on s.id = t.id where s.id=?";
                Data = DataRequest.QueryDictionary(sql, new object[] { Id });
                // Indexing throws if Data is null or lacks the key, and the catch shows the
                // message. RoleName is set before RoleId for the reason at its setter.
                RoleName = Converter.Convert<string>(Data["ROLE_NAME"]);
                RoleId = Converter.Convert<string>(Data["ROLE_ID"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void update(Window win)
        {
            if (Data == null) return;
            try
            {
                // Json.NET turns this anonymous type into the body, with these property names as
                // the JSON keys.
                var t = new
                {
                    id = Converter.Convert<int?>(Data["ID"]),
                    account = Converter.Convert<string>(Data["ACCOUNT"]),
                    name = Converter.Convert<string>(Data["NAME"]),
                    organizationId = Converter.Convert<int?>(Data["ORGANIZATION_ID"]),
                    departmant = Converter.Convert<string>(RoleId),
                    kind = Converter.Convert<string>(Data["KIND"]),
                    gender = Converter.Convert<int?>(Data["GENDER"]),
                    birthday = Converter.Convert<DateTime?>(Data["BIRTHDAY"]),
                    phone = Converter.Convert<string>(Data["PHONE"]),
                    email = Converter.Convert<string>(Data["EMAIL"]),
                    manager = Converter.Convert<string>(Data["DEPARTMANT"]),
                    memo = Converter.Convert<string>(Data["MEMO"]),
                    wechat = Converter.Convert<string>(Data["WECHAT"]),
                    qq = Converter.Convert<string>(Data["QQ"]),
                    msn = Converter.Convert<string>(Data["MSN"]),
                    skype = Converter.Convert<string>(Data["SKYPE"]),
                };
                // The checks run in the order id, account, name, and only the first missing value
                // is reported.
                if (!t.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.UserId"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(t.account))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Account"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(t.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }

                string parameterJson = Newtonsoft.Json.JsonConvert.SerializeObject(t);
                var result = DataRequest.Post<int?>("/user/update", parameterJson);

                // Any status other than "success" shows the failure text and keeps the dialog open
                // for another try.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Setting DialogResult on a window opened with ShowDialog closes it and makes
                    // ShowDialog return true, which is when the list reloads.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false, so the caller does
        /// not reload.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
