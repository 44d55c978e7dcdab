/*
 * Backs a client balance inquiry screen. Filter text fields build a parameterised Oracle SQL query
 * (nvl, rownum, ||), which runs on a BackgroundWorker, and the resulting DataTable is published
 * for a grid. The grid's current row (Row) feeds the account-balance and credit-line dialogs. The
 * IsSelected flags on the table's rows feed bulk deletion. Each dialog or delete that reports
 * success calls Query again, so the grid is reloaded from the server. Client fills ClientName from
 * a picker dialog, and that name text, not ClientId, is what the query filters on.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.CM;
using TMS.Client.Views.WIN;
namespace TMS.Client.ViewModels
{
    public class CustomerBalanceInquiryViewModel: NotificationObject
    {
        bool _isArrears=false;
        private bool _isLoading = false;
        private int? _clientId;
        private string _clientName;
        private string _managerMent;
        private string _settlerName;
        private DataTable _dataTable;
        private DataRowView _row;
        /// <summary>
        /// Starts false. Null stands for an indeterminate state that leaves the rows untouched.
        /// </summary>
        private bool? _IsSelectAll = false;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand AccountBalanceCommand { get; private set; }
        public DelegateCommand CreditLineCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// Handlers are bound without can-execute delegates, so every command here is always
        /// enabled.
        /// </summary>
        public CustomerBalanceInquiryViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            AccountBalanceCommand = new DelegateCommand(AccountBalance);
            ClientCommand = new DelegateCommand(Client);
            CreditLineCommand = new DelegateCommand(CreditLine);
        }


        /// <summary>
        /// 账户冻结/欠款
        /// </summary>
        public bool IsArrears
        {
            get { return _isArrears; }
            set
            {
                _isArrears = value;
                base.RaisePropertyChanged("IsArrears");
            }
        }






        /// <summary>
        /// 选择客户
        /// </summary>
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                base.RaisePropertyChanged("ClientId");
            }
        }
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                base.RaisePropertyChanged("ClientName");
            }
        }
        /// <summary>
        /// 客户经理
        /// </summary>
        public string ManagerMent
        {
            get { return _managerMent; }
            set
            {
                _managerMent = value;
                base.RaisePropertyChanged("ManagerMent");
            }
        }

        /// <summary>
        /// 结算员
        /// </summary>
        public string SettlerName
        {
            get { return _settlerName; }
            set
            {
                _settlerName = value;
                base.RaisePropertyChanged("SettlerName");
            }
        }

        /// <summary>
        /// true:正在查询中
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                base.RaisePropertyChanged("IsLoading");
            }
        }
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                base.RaisePropertyChanged("DataTable");
            }
        }

        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                base.RaisePropertyChanged("Row");
            }
        }
        /// <summary>
        /// Setting true or false writes that value into the IsSelected column of every row
        /// currently in DataTable, so true marks all rows for Delete. Null only stores the value
        /// and notifies. Rows loaded later by Query are not touched, and the row indexer throws if
        /// the table has no IsSelected column.
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll!=null&&DataTable != null)
                {
                    foreach (DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }
                base.RaisePropertyChanged("IsSelectAll");
            }
        }

        /// <summary>
        /// Shows the client picker modally and copies its ClientId and ClientName only when the
        /// dialog returns true. Cancelling or closing the picker leaves the current filter as it
        /// was.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow win = new ClientSelectWindow();
            bool? result = win.ShowDialog();
            if (result == true)
            {
                this.ClientId = win.ClientId;
                ClientName = win.ClientName;
            }
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public void Query()
        {
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
            // Clearing the name text also drops an id chosen earlier through Client, so ClientId
            // never outlives the visible name.
            if (string.IsNullOrEmpty(ClientName))
            {
                this.ClientId = null;
            }

            try
            {
                var parameters = new List<object>();
                // Each filled field appends a fragment with a ? placeholder and pushes its value
                // onto parameters in the same order, so placeholders and values line up by
                // position. For example, name "abc" plus a settler gives two fragments and two
                // parameters in that order. An empty field adds neither.
                string where = "";
                if (!string.IsNullOrEmpty(ClientName))
                {
                    where += $"and c.name like '%'||?||'%'";
                    parameters.Add(ClientName);
                }
                if (!string.IsNullOrEmpty(ManagerMent))
                {
                    where += $"and c.manager_name like '%'||?||'%'";
                    parameters.Add(ManagerMent);
                }
                if (!string.IsNullOrEmpty(SettlerName))
                {
                    where += $"and c.settler_name=?";
                    parameters.Add(SettlerName);
                }
                // With the Q_Client permission, the result is further narrowed to clients whose
                // manager_name equals Environmental.Name. This applies on top of any ManagerMent
                // filter.
                bool hasPermition = UserPermition.HasPermition("Q_Client");
                if (hasPermition)
                {
                    where += $"and c.manager_name=? ";
                    parameters.Add(Environmental.Name);
                }
                // bill_amount sums item amounts over bills whose payment_status is not 1.
                // total_amount sums order totals for orders whose waybill is on no bill with
                // payment_status 1. remaining_amount is credit_limit minus that total: a limit of
                // 10000 with 3500 of such orders gives 6500, and the value is null for a client
                // with no such orders. Ordering is done inside the subquery, so rownum keeps the
                // 5000 newest clients by create_date.
                string sql = $@"
                                            select *
                                              from (select c. id as clientid,
                                                           c.address,
                                                           c. name as clientname,
                                                           c.status,
                                                           c. type,
                                                           c.pay_account,
                                                           c.settlement_mode,
                                                           c.create_date,
                                                           c.credit_limit,
                                                           c.manager_name,
                                                           c.settler_name,
                                                           c.paydays,
                                                           bi.bill_amount,
                                                           ob.total_amount,
                                                           c.credit_limit-ob.total_amount remaining_amount
                                                      from t_client c
                                                      left join (select nvl(sum(i.amount),0) bill_amount,t.client_id from t_client_bill t 
                                                                 left join t_client_bill_item i on t.id=i.bill_id
                                                                 where t.payment_status <> 1
                                                                 group by t.client_id) bi
                                                        on bi.client_id = c. id
                                                      left join (select sum(o.total_amount) total_amount, o.client_id
                                                                  from t_order o
                                                                 where not exists
                                                                 (select 1
                                                                          from t_client_bill b, t_client_bill_item i
                                                                         where b.id = i.bill_id
                                                                           and i.waybill_num = o.waybill_num
                                                                           and b.payment_status = 1)
                                                                 group by o.client_id) ob
                                                        on ob.client_id = c. id
                                                     where 1 = 1 {where}
                                                     order by c.create_date desc)
                                             where rownum <= 5000";

                if (!string.IsNullOrEmpty(sql))
                {
                    // A fresh worker is created per call. DoWork sends the request off the UI
                    // thread, and RunWorkerCompleted, raised back on the thread that started the
                    // worker, assigns the table.
                    BackgroundWorker RunBW = new BackgroundWorker();
                    RunBW.DoWork += (sender, e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            var data = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    RunBW.RunWorkerCompleted += (sender, e) =>
                    {
                        // If the request threw, the DoWork catch has shown the message and
                        // e.Result is still null. DataTable then becomes null rather than keeping
                        // the previous rows.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Cleared on the calling thread before the request, so the grid empties at once
                    // while loading.
                    DataTable?.Clear();
                    RunBW.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 账户冻结
        /// </summary>
        public void AccountBalance()
        {
            // This local ClientId shadows the property. The dialog gets the row's id, while the
            // view model's ClientId filter stays unchanged.
            int? ClientId = null;
            string payAccount = "";
            if (Row != null)
            {
                ClientId = Row["CLIENTID"].Convert<int?>();
                payAccount = Row["PAY_ACCOUNT"].Convert<string>();
                // The dialog's DataContext is cast to AccountBalanceViewModel and given the row's
                // CLIENTID, PAY_ACCOUNT and ADDRESS values before showing. These are columns from
                // the query's select list.
                AccountBalanceWindow win = new AccountBalanceWindow();
                (win.DataContext as ViewModels.CM.AccountBalanceViewModel).ClientId = ClientId;
                (win.DataContext as ViewModels.CM.AccountBalanceViewModel).PaymentAccount = payAccount;
                (win.DataContext as ViewModels.CM.AccountBalanceViewModel).ClientAddress = Row["ADDRESS"].Convert<string>();

                // Only a true dialog result reloads the grid; cancelling keeps the current rows.
                bool? result = win.ShowDialog();
                if (result == true)
                {
                    Query();
                }
            }
            else
            {
                // With no current row, no dialog opens and only a localised prompt is shown.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }

        }

        /// <summary>
        /// 改变授信时间
        /// </summary>
        public void CreditLine()
        {
            // Same pattern as AccountBalance: the selected row's client id goes to the credit-line
            // dialog as Id. A true result triggers Query.
            int? ClientId = null;
            if (Row != null)
            {
                ClientId = Row["CLIENTID"].Convert<int?>();
                SetCreditLineWindow win = new SetCreditLineWindow();
                (win.DataContext as ViewModels.SetCreditLineViewModel).Id = ClientId;
                bool? result = win.ShowDialog();
                if (result == true)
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
        /// 批量删除
        /// </summary>
        public void Delete()
        {
            // A null DataTable, before any query or after a failed one, makes AsEnumerable throw;
            // the outer catch reports that as a message.
            try
            {
                // Reads the client id from the CLIENTID column of the query; every row must also
                // hold a parseable bool in "IsSelected".
                var ids = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["CLIENTID"].ToString()).ToList();

                // An empty selection skips both the confirmation and the request.
                if (ids.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Client"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Each id is parsed to long and wrapped as a one-entry dictionary, so ids
                        // 12 and 15 serialize to [{"id":12},{"id":15}]. A CLIENTID that is not an
                        // integer throws here, outside the inner try, and lands in the outer
                        // catch.
                        var userIdList = new List<object>();
                        foreach (var id in ids)
                        {
                            var dic1 = new Dictionary<string, long>();
                            dic1.Add("id", long.Parse(id.ToString()));
                            userIdList.Add(dic1);
                        }
                        try
                        {
                            var json = JsonConvert.SerializeObject(userIdList);
                            // Posted with a 60 000 ms timeout. Only a Status of exactly "success"
                            // counts as done. Any other status shows the returned Message, and a
                            // thrown exception shows its own text.
                            var res = DataRequest.Post<int?>("/client/delete", json, 60 * 1000);
                            if (res.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

    }
}
