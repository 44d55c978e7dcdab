/*
 * Edits a single fund account in a dialog. Query loads the t_fund_account row whose id equals Id
 * into the bound properties. Save posts those properties as JSON to an add or an update endpoint,
 * choosing by whether Id is null. GetParamter both validates and serializes: when a required field
 * is missing it shows a message and returns an empty string, and Save takes that as the signal to
 * stop. A successful post sets DialogResult to true, so the window must have been opened with
 * ShowDialog.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;

namespace TMS.Client.ViewModels.FM {
    class AccountReceivableInputViewModel : NotificationObject {

        #region Commond

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand<Window> CloseCommand { get; private set; }

        public DelegateCommand<AccountReceivableInputWindow> SaveCommand { get; private set; }

        #endregion Commond

        #region 数据绑定

        /// <summary>
        /// A null Id marks a new record: Query returns before reading and Save posts to the add
        /// endpoint. A value selects both the row to load and the update endpoint.
        /// </summary>
        private int? _id;
        public int? Id {
            get { return _id; }
            set {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Set once in the constructor: Collapsed when the user holds the R_AccountReceivable
        /// permission, Visible otherwise.
        /// </summary>
        private Visibility _isVisi;
        public Visibility IsVisi {
            get { return _isVisi; }
            set {
                _isVisi = value;
                this.RaisePropertyChanged("IsVisi");
            }
        }

        private string _name;



        public string Name {
            get { return _name; }
            set {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private string _alias;



        public string Alias {
            get { return _alias; }
            set {
                _alias = value;
                this.RaisePropertyChanged("Alias");
            }
        }

        private string _bankName;
        public string BankName {
            get { return _bankName; }
            set {
                _bankName = value;
                this.RaisePropertyChanged("BankName");
            }
        }

        private string _account;
        public string Account {
            get { return _account; }
            set {
                _account = value;
                this.RaisePropertyChanged("Account");
            }
        }

        private string _accountRemark;
        public string AccountRemark {
            get { return _accountRemark; }
            set {
                _accountRemark = value;
                this.RaisePropertyChanged("AccountRemark");
            }
        }

        private string _remark;
        public string Remark {
            get { return _remark; }
            set {
                _remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        private string _description;



        public string Description {
            get { return _description; }
            set {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// Starts at 1, and Query resets it to 1 before loading, so a new record passes
        /// GetParamter's status check unless the user clears the selection.
        /// </summary>
        private int? _status = 1;
        public int? Status {
            get { return _status; }
            set {
                _status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        private string _type;
        public string Type {
            get { return _type; }
            set {
                _type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        private string _memo;

        public string Memo {
            get { return _memo; }
            set {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }

        #endregion 数据绑定

        public AccountReceivableInputViewModel() {
            if (UserPermition.HasPermition("R_AccountReceivable")) {
                IsVisi = Visibility.Collapsed;
            } else {
                IsVisi = Visibility.Visible;
            }
            QueryCommand = new DelegateCommand(Query);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            SaveCommand = new DelegateCommand<AccountReceivableInputWindow>(Save);
        }

        /// <summary>
        /// Status is reset even when Id is null. When the query returns no rows, every other field
        /// keeps its current value.
        /// </summary>
        public void Query() {
            Status = 1;
            if (Id == null) {
                return;
            }
            // Id is an int?, so the formatted condition holds only digits.
            string query = string.Format("select * from t_fund_account t where t.id={0}", Id);
            var dt = Utils.DataRequest.Query(query);
            if (dt.Rows.Count > 0) {
                // Each returned row overwrites every field, so if more than one row came back, the
                // last one would win.
                foreach (DataRow dr in dt.Rows) {
                    Name = Converter.Convert<string>(dr["NAME"]);
                    Alias = Converter.Convert<string>(dr["ALIAS"]);
                    BankName = Converter.Convert<string>(dr["BANK_NAME"]);
                    Account = Converter.Convert<string>(dr["ACCOUNT"]);
                    AccountRemark = Converter.Convert<string>(dr["ACCOUNT_REMARK"]);
                    Remark = Converter.Convert<string>(dr["REMARK"]);
                    Description = Converter.Convert<string>(dr["DESCRIPTION"]);
                    Type = Converter.Convert<string>(dr["TYPE"]);
                    // A null STATUS column leaves Status null, and GetParamter then rejects the
                    // save with the select-state message.
                    Status = Converter.Convert<int?>(dr["STATUS"]);
                    Memo = Converter.Convert<string>(dr["MEMO"]);
                }
            }
        }

        public void Save(AccountReceivableInputWindow win) {
            if (Id == null) {
                // GetParamter runs twice. The first call only validates and shows any message. The
                // second call rebuilds the JSON body from the same, unchanged fields.
                if (GetParamter() == "") {
                    return;
                }
                Result<int?> result = DataRequest.Post<int?>("/fundaccount/add", GetParamter(), 5 * 60 * 1000);
                if (result.Status == "success") {
                    Toast.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult closes the dialog and makes the caller's ShowDialog
                    // return true.
                    win.DialogResult = true;
                } else {
                    // On the add path the failure text includes the server's Message. The update
                    // path below shows only the generic text.
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + result.Message);
                }
            } else {
                if (GetParamter() == "") {
                    return;
                }
                Result<int?> result = DataRequest.Post<int?>("/fundaccount/update", GetParamter(), 5 * 60 * 1000);
                if (result.Status == "success") {
                    Toast.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                } else {
                    MessageBox.Show(Language.Get("Lang.SaveFailed"));
                }
            }
        }

        /// <summary>
        /// Checks name, bank name, account and status in that order. The first missing one shows
        /// its message and returns "". For example, Name "A" with an empty BankName shows the bank
        /// message and nothing is posted. Otherwise the result is JSON with camelCase keys id,
        /// name, alias and so on, where null properties such as a new record's id are written as
        /// null.
        /// </summary>
        public string GetParamter() {
            var para = new { id = Id, name = Name, alias = Alias, bankName = BankName, account = Account, accountRemark = AccountRemark, remark = Remark, description = Description, type = Type, status = Status, memo = Memo };
            if (String.IsNullOrEmpty(para.name)) {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.AccountName"));
                return "";
            }

            if (String.IsNullOrEmpty(para.bankName)) {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Bank"));
                return "";
            }

            if (String.IsNullOrEmpty(para.account)) {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Account"));
                return "";
            }

            if (para.status == null) {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.State"));
                return "";
            }
            return JsonConvert.SerializeObject(para);
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false, so nothing is
        /// reported as saved.
        /// </summary>
        public void CloseWindown(Window win) {
            win.Close();
        }
    }



}
