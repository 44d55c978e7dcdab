/*
 * Backs the dialog that sets a user's password. Query loads the user's id, account and name by Id,
 * and update sends them with the typed PassWord to "/user/update". Id must be set before
 * QueryCommand runs, and update does nothing until Query has filled Data. On success DialogResult
 * becomes true, which makes UserManagementListViewModel reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class UserSettingPpasswordViewModel : NotificationObject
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

        /// <summary>
        /// The id read back from the loaded row; update posts this value, not Id.
        /// </summary>
        private int _clientId;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }


        private string _account;
        /// <summary>
        /// 账号
        /// </summary>
        public string Account
        {
            get
            {
                return _account;
            }
            set
            {
                _account = value;
                RaisePropertyChanged("Account");
            }
        }

        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _passWord;
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get
            {
                return _passWord;
            }
            set
            {
                _passWord = value;
                RaisePropertyChanged("PassWord");
            }
        }

        public UserSettingPpasswordViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
        public void Query()
        {
            try
            {
                // Only id, account and name are fetched, and the ? placeholder takes Id.
                string sql = @" select s.id, s.account, s.name from t_user s where s.id=?";
                Data = DataRequest.QueryDictionary(sql, new object[] { Id });
                if (Data != null)
                {
                    // A null ID makes ToString throw, which the catch reports. A null account or
                    // name becomes an empty string instead.
                    ClientId = Converter.Convert<int>(Data["ID"].ToString());
                    Account = Data["ACCOUNT"] == null ? "" : Data["ACCOUNT"].ToString();
                    Name = Data["NAME"] == null ? "" : Data["NAME"].ToString();
                }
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
                // Only a null or empty password is refused; a value made only of spaces passes.
                if (string.IsNullOrEmpty(PassWord))
                {
                    MessageBox.Show(Language.Get("Lang.InputPassWord"));
                    return;
                }
                // The body keys are id, name, account and password, exactly as named here, and
                // name and account are resent as loaded.
                var t = new
                {
                    id = ClientId,
                    name = Name,
                    account = Account,
                    password = PassWord,
                };
                string parameterJson = Newtonsoft.Json.JsonConvert.SerializeObject(t);
                var result = DataRequest.Post<int?>("/user/update", parameterJson);

                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    // The server's Message is appended directly to the failure text with no
                    // separator, and the dialog stays open.
                    MessageBox.Show(Language.Get("Lang.UpdateFailed")+ result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Closes without setting DialogResult, so the list does not reload.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
