/*
 * Backs the add-user dialog: it holds the form fields in the Data dictionary, plus a role picked
 * from a separate dialog. Add validates required fields and rejects an account or name that
 * already exists. It then posts the fields as JSON to the add endpoint and closes the dialog with
 * a true result when the server reports success. Query can instead load one user's columns into
 * Data by Id.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.ViewModels.CF;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 用户管理的添加
    /// </summary>
    public class UserManagementAddViewModel : NotificationObject
    {


        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand SelectRoleCommand { get; private set; }

        /// <summary>
        /// Clearing the role name to blank also clears RoleId, so a role removed in the form is not
        /// sent on save.
        /// </summary>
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

                if (string.IsNullOrWhiteSpace(_roleName))
                {
                    RoleId = string.Empty;
                }

                this.RaisePropertyChanged("RoleName");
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
                this.RaisePropertyChanged("RoleId");
            }
        }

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
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Starts empty. Add indexes the ACCOUNT and NAME keys directly, so they must be filled in
        /// by the form or by Query before saving.
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }



        public UserManagementAddViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            SelectRoleCommand = new DelegateCommand(SelectRole);

        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                string sql = @"
                                select
	                                s.id,
	                                s.name,
                                    s.password,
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
                                    s.memo
                                from
	                                 t_user s where s.id=?";

                // Replaces the whole Data dictionary with the columns of the user whose id equals
                // Id, using a single bound parameter.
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
        public void Add(Window win)
        {
            if (this.Data == null) return;

            try
            {
                #region 验证必填项

                // Null checks only; whitespace-only values get past this point and are caught by
                // the IsNullOrWhiteSpace checks after conversion. A missing key throws
                // KeyNotFoundException, which the outer catch shows as a message.
                if (this.Data["ACCOUNT"] == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.Account"));
                    return;
                }
                if (this.Data["NAME"] == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }

                #endregion

                //检查账号已经存在
                List<object> pars = new List<object>();
                pars.Add(this.Data["ACCOUNT"].ToString());
                pars.Add(this.Data["NAME"].ToString());
                // A match on either field blocks the add. An account that is new but a name
                // already used by another user still ends with the "existed" message.
                var querysql = "select * from t_user t where  t.account=? or t.name=? ";
                var result = DataRequest.Query(querysql, pars.ToArray(), DataColumnUtils.IsSelectedDefaultFalse);
                if (result.Rows.Count > 0)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Existed", "Lang.AccountOrName"));
                    return;
                }

                #region 保存

                // Anonymous object whose property names become the JSON field names sent to
                // /user/add. The role comes from RoleId rather than Data, so it reflects the last
                // SelectRole or a cleared RoleName.
                var user01 = new
                {
                    account = Converter.Convert<string>(this.Data["ACCOUNT"]),
                    name = Converter.Convert<string>(this.Data["NAME"]),
                    password = Converter.Convert<string>(this.Data["PASSWORD"]),
                    organization_id = Converter.Convert<short?>(this.Data["ORGANIZATION_ID"]),
                    role_id = Converter.Convert<string>(RoleId),
                    departmant = Converter.Convert<string>(this.Data["DEPARTMANT"]),
                    gender = Converter.Convert<short?>(this.Data["GENDER"]),
                    birthday = Converter.Convert<DateTime?>(this.Data["BIRTHDAY"]),
                    phone = Converter.Convert<string>(this.Data["PHONE"]),
                    email = Converter.Convert<string>(this.Data["EMAIL"]),
                    kind = Converter.Convert<string>(this.Data["KIND"]),
                    memo = Converter.Convert<string>(this.Data["MEMO"]),
                    wechat = Converter.Convert<string>(this.Data["WECHAT"]),
                    qq = Converter.Convert<string>(this.Data["QQ"]),
                    msn = Converter.Convert<string>(this.Data["MSN"]),
                    skype = Converter.Convert<string>(this.Data["SKYPE"])
                };
                if (string.IsNullOrWhiteSpace(user01.account))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.Account"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(user01.name))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                // PASSWORD is only checked here, after conversion, so a form without it fails on
                // this step.
                if (string.IsNullOrWhiteSpace(user01.password))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.PassWord"));
                    return;
                }
                var json = JsonConvert.SerializeObject(user01);
                var result01 = DataRequest.Post<int?>("/user/add", json, 1000 * 60);
                // Only a Status of "success" sets DialogResult, which closes the dialog; on
                // failure it stays open with the server message shown.
                if (result01.Status == "success")
                {
                    MessageBox.Show(Utils.Language.Get("Lang.AddSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.AddFailed") + ":" + result01.Message);
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 选择角色
        /// </summary>
        public void SelectRole()
        {
            SelectRoleWindow showDialog = new SelectRoleWindow();
            // RoleName and RoleId are copied only when the role dialog returns true; cancelling
            // keeps the current role.
            if (showDialog.ShowDialog() == true)
            {
                try
                {
                    // RoleName is set before RoleId: setting a blank name clears RoleId, and the
                    // next line then writes the picked id.
                    var r_name = (showDialog.DataContext as SelectRoleViewModel).RoleName;
                    var r_id = (showDialog.DataContext as SelectRoleViewModel).RoleId;
                    this.RoleName = r_name;
                    this.RoleId = r_id;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            // Closes without setting DialogResult, so a caller using ShowDialog gets false.
            win.Close();
        }

    }



}
