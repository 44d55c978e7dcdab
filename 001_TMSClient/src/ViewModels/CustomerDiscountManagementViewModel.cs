/*
 * Drives a screen that lists client discount records and lets the user filter, add, edit and
 * delete them, and open a client's account balance. Query builds an SQL filter from ClientName,
 * ManagerMent and the current user's permissions. It runs the query on a BackgroundWorker and
 * publishes the result through DataTable, which the grid binds to. Row holds the grid's current
 * row, and the IsSelected column drives multi-row deletion. Add, Update and AccountBalance each
 * open a modal window and call Query again only when that window returns true, so the list
 * reflects saved changes. The constructor reads permissions, wires the commands and runs a first
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Utils;
using System.ComponentModel;
using System.Windows;
using TMS.Client.Views.CM;
using TMS.Client.ViewModels.CM;
using System.Diagnostics;
using System.Reflection;
using Newtonsoft.Json;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class CustomerDiscountManagementViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand AccountBalanceCommand { get; private set; }
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged("IsDisplayM");
            }
        }
        /// <summary>
        /// Holds "Visible" or "Collapsed", which are names of WPF Visibility values, so a binding
        /// can show or hide controls from a string. It always mirrors IsDisplayM as set in the
        /// constructor.
        /// </summary>
        private string _clientDiscountAuth;
        public string ClientDiscountAuth
        {
            get { return _clientDiscountAuth; }
            set
            {
                _clientDiscountAuth = value;
                this.RaisePropertyChanged("ClientDiscountAuth");
            }
        }

        private bool _isArrears = false;
        public bool IsArrears
        {
            get { return _isArrears; }
            set
            {
                _isArrears = value;
                this.RaisePropertyChanged("IsArrears");
            }
        }
        /// <summary>
        /// Set by the client picker and cleared by Query when ClientName is empty, so a client
        /// picked and then erased from the name box stops counting as a filter.
        /// </summary>
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }
        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged("ClientName");
            }
        }
        private string _managerMent;
        public string ManagerMent
        {
            get { return _managerMent; }
            set
            {
                _managerMent = value;
                this.RaisePropertyChanged("ManagerMent");
            }
        }
        private string _settlerName;
        public string SettlerName
        {
            get { return _settlerName; }
            set
            {
                _settlerName = value;
                this.RaisePropertyChanged("SettlerName");
            }
        }
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }
        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }
        /// <summary>
        /// Bound to the grid's current row. Update and AccountBalance read their client fields from
        /// it and stop with a prompt while it is null.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// Tri-state. True or false is written into the IsSelected column of every loaded row.
        /// Null, the indeterminate state of a header checkbox, leaves the rows as they are.
        /// </summary>
        private bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {

            get { return this._IsSelectAll; }
            set
            {
                this._IsSelectAll = value;
                // Also covers a select-all click before the first query has produced a table, when
                // DataTable is still null.
                if (_IsSelectAll != null && this.DataTable != null)
                {
                    foreach (DataRow dr in this.DataTable.Rows)
                    {
                        dr["IsSelected"] = value;
                    }
                }
                this.RaisePropertyChanged("IsSelectAll");
            }
        }

        public CustomerDiscountManagementViewModel()
        {
            // The W_ClientDiscount permission is checked once, here, so a permission change takes
            // effect only for a newly created view model.
            IsDisplayM = UserPermition.HasPermition("W_ClientDiscount");
            if (IsDisplayM)
            {
                ClientDiscountAuth = "Visible";
            }
            else
            {
                ClientDiscountAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(Update);
            ClientCommand = new DelegateCommand(Client);
            AccountBalanceCommand = new DelegateCommand(AccountBalance);
            // Loads the list as soon as the screen is built, through the same asynchronous path as
            // a manual query.
            QueryCommand.Execute();
        }
        /// <summary>
        /// 客户选择
        /// </summary>
        public void Client()
        {
            // Modal client picker. ClientId and ClientName change only when the dialog returns
            // true, so cancelling keeps the current filter.
            ClientSelectWindow win = new ClientSelectWindow();
            bool? isOk = win.ShowDialog();
            if (isOk == true)
            {
                this.ClientId = win.ClientId;
                this.ClientName = win.ClientName;
            }
        }
        /// <summary>
        /// 账户余额
        /// </summary>
        public void AccountBalance()
        {
            int? client_id = null;

            if (Row != null)
            {
                // DataTable column lookup by name ignores case when no two columns differ only in
                // case, so client_id here and CLIENT_ID in Update reach the same column.
                client_id = Converter.Convert<int?>(Row["client_id"]);
                // The window's view model is filled in after construction and before ShowDialog,
                // so the client id, payment account and address are in place when the dialog
                // opens.
                AccountBalanceWindow win = new AccountBalanceWindow();
                ((win.DataContext as AccountBalanceViewModel)).ClientId = client_id;
                ((win.DataContext as AccountBalanceViewModel)).PaymentAccount = Converter.Convert<string>(Row["PAY_ACCOUNT"]);
                ((win.DataContext as AccountBalanceViewModel)).ClientAddress = Converter.Convert<string>(Row["ADDRESS"]);
                bool? isOk = win.ShowDialog();
                // Only a true result reloads the list. Closing the window any other way leaves the
                // rows as they are.
                if (isOk == true)
                {
                    Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            string version = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion;
            // An empty name box drops any picked client, so the client filter below is added
            // exactly when ClientName is non-empty. It matches on the name text, not on ClientId.
            if (string.IsNullOrEmpty(ClientName))
            {
                ClientId = null;
            }
            try
            {
                // Each fragment appended below adds one ? placeholder and one entry in parameters,
                // in the same order, so the values line up with the positional markers.
                string sqlWhere = "";
                List<object> parameters = new List<object>();
                if (ClientId != null || !string.IsNullOrEmpty(ClientName))
                {
                    // Substring match: the ? sits between '%' wildcards joined in SQL, so a name
                    // of "Lee" matches any client name containing it, and the typed text never
                    // becomes part of the SQL string.
                    sqlWhere += $"and c.name  like '%'||?||'%'";
                    parameters.Add(ClientName);
                }
                if (!string.IsNullOrEmpty(ManagerMent))
                {
                    sqlWhere += $"and c.manager_name like'%'||?||'%'";
                    parameters.Add(ManagerMent);
                }
                // Users with Q_Client see only clients whose manager_name equals their own
                // Environmental.Name, on top of any filters above.
                bool isSale = UserPermition.HasPermition("Q_Client");
                if (isSale)
                {
                    sqlWhere += $"and c.manager_name=? ";
                    parameters.Add(Environmental.Name);
                }

                // The inner query sorts by create_date, newest first, before the outer rownum
                // filter, so the 5000 newest rows are kept. Discounts are multiplied by 100 for
                // display, so a stored 0.85 shows as 85.
                string sql = string.Format(@" select * from
                                            (
                                            select
                                            t.id,
                                            t.client_id,
                                            t.express_model_id,
                                            t.discount0 * 100 as discount0,
                                            t.discount1 * 100 as discount1,
                                            t.discount2 * 100 as discount2,
                                            t.create_user,
                                            t.create_date,
                                            t.modify_user,
                                            t.modify_date,
                                            t.status,
                                            t.memo,
                                            m.name express_model_name,
                                            c.name client_name,
                                            c.manager_name,
                                            c.address,
                                            c.pay_account
                                       from t_client_discount t    
                                       left join t_express_model m
                                         on t.express_model_id = m.id
                                       left join t_client c
                                         on t.client_id = c.id 
                                       where 1 = 1 {0} order by t.create_date desc
                                            )
                                      where rownum <= 5000", sqlWhere);
                if (!string.IsNullOrEmpty(sql))
                {
                    // The bound table is cleared on the calling thread before the worker starts.
                    this.DataTable?.Clear();
                    // DoWork runs on a pool thread. RunWorkerCompleted is raised on the thread
                    // that called RunWorkerAsync, and that is where DataTable is assigned for the
                    // grid.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                    {

                        try
                        {
                            this.IsLoading = true;
                            DataTable dataTable = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            // If the query throws, e.Result stays null and the completed handler
                            // sets DataTable to null.
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        this.DataTable = (DataTable)e.Result;
                        this.IsLoading = false;
                    };
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            // Opens the detail window with no client preset, for a new entry. A true result
            // reloads the list.
            CustomerDiscountDetailWindow win = new CustomerDiscountDetailWindow();
            bool? isOK = win.ShowDialog();
            if (isOK == true)
            {
                this.Query();
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Update()
        {
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.PleaseCheckTheSata"));
                return;
            }
            // Only the client id and name are handed to the detail window. The row's own id and
            // discount values are not passed.
            CustomerDiscountDetailWindow win = new CustomerDiscountDetailWindow();
            ((win.DataContext as CustomerDiscountDetailViewModel)).ClientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
            ((win.DataContext as CustomerDiscountDetailViewModel)).ClientName = Converter.Convert<string>(Row["CLIENT_NAME"]);
            bool? isOK = win.ShowDialog();
            if (isOK == true)
            {
                this.Query();
            }


        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // bool.Parse throws on DBNull, so every row must carry a true or false IsSelected;
            // a null DataTable yields no ids.
            List<string> ids = DataTable == null ? new List<string>() : DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
            // An empty selection, or a table not yet loaded, ends here with a prompt and sends no
            // request.
            if (ids.Count > 0)
            {
                // The user must confirm with OK first; Cancel ends without a request.
                MessageBoxResult mr = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Discount"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (mr == MessageBoxResult.OK)
                {
                    try
                    {
                        // Serialises as an ids array of strings, so rows with ID 7 and 9 give
                        // {"ids":["7","9"]}.
                        var map = new
                        {
                            ids = ids,
                        };
                        string json = JsonConvert.SerializeObject(map);

                        var res = DataRequest.Post<int?>("/client/discount/delete", json, 60000, true);
                        // Only a "success" status reloads the list. Any other status shows the
                        // server message and keeps the current rows and their ticks.
                        if (res.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                            this.Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + res.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
    }
}
