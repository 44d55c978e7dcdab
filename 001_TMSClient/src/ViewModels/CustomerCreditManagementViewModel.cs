/*
 * Backs a client credit management screen. Filter fields and the IsArrears switch build a
 * parameterised SQL query that computes each client's balance, run on a BackgroundWorker, and the
 * result fills DataTable for a grid. Row, the grid's current row, feeds the credit-line dialog,
 * and the IsSelected flags on the rows feed bulk deletion. Both actions re-run Query after
 * success. Client fills ClientName from a picker dialog, and that name is what the query matches.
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
    /// <summary>
    /// 客户信用管理
    /// </summary>
    public class CustomerCreditManagementViewModel : NotificationObject
    {

        /// <summary>
        /// Chooses which clients Query returns. The default false keeps rows with non-negative
        /// totalbalance, and true keeps negative ones.
        /// </summary>
        private bool _isArrears = false;
        private bool _isLoading = false;
        private int? _clientId;
        private string _clientName;
        private string _managerMent;
        private string _settlerName;
        private DataTable _dataTable;
        private DataRowView _row;
        private bool? _IsSelectAll = false;
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// Commands are bound without can-execute delegates, so the bound ones are always enabled.
        /// </summary>
        public CustomerCreditManagementViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(update);
            ClientCommand = new DelegateCommand(Client);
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
        /// True or false is copied into IsSelected on every row of the current table, which is what
        /// Delete reads. Null leaves rows alone. A table without an IsSelected column makes the
        /// assignment throw.
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll != null && DataTable != null)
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
        /// Copies the picked client's id and name only when the picker returns true; any other
        /// result keeps the existing filter.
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

        public void Query()
        {
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
            // An empty name also clears the id picked earlier, so the two never disagree.
            if (string.IsNullOrEmpty(ClientName))
            {
                this.ClientId = null;
            }

            try
            {
                // Each fragment begins with a space and carries a ? whose value is added to
                // parameters in the same order. ClientName is a like-match, while ManagerMent and
                // SettlerName must match exactly.
                string where = "";
                var parameters = new List<object>();
                if (!string.IsNullOrEmpty(ClientName))
                {
                    where += $" and t.clientname like '%'||?||'%'";
                    parameters.Add(ClientName);
                }
                if (!string.IsNullOrEmpty(ManagerMent))
                {
                    where += $" and t.manager_name=?";
                    parameters.Add(ManagerMent);
                }
                if (!string.IsNullOrEmpty(SettlerName))
                {
                    where += $" and t.settler_name=?";
                    parameters.Add(SettlerName);
                }
                // One of two opposite conditions is always added, so a query never mixes debtors
                // and non-debtors. For example, receipts 1000, payments 200 and unpaid bills 900
                // give a totalbalance of -100, which is shown only when IsArrears is true.
                if (IsArrears)
                {
                    where += $" and t.totalbalance<0";
                }
                else
                {
                    where += $" and t.totalbalance>=0";
                }
              

                // balance is confirmed receipts (status 1) minus confirmed client payments (status
                // 1). totalbalance also subtracts the bill_amount of bills with payment_status 0,
                // and nvl turns missing sums into 0. Bills are joined to their item counts, so a
                // bill with no items adds nothing. string.Format fills {0} with the where
                // fragments only; values stay in parameters. With no order by, rownum keeps the
                // first 5000 rows returned, in no set order.
                string sql = string.Format(@"
                                          select * from
                                            (
                                            select
	                                            t.*
                                            from
	                                            (
                                            select
		                                            c. id as clientid,
		                                            c. name as clientname,
		                                            c.status,
		                                            c. type,
		                                            c.settlement_mode,
		                                            c.credit_limit,
		                                            nvl (tr.receipt_amount, 0) - nvl (tp.payment_amount, 0) balance,
		                                            nvl (tr.receipt_amount, 0) - nvl (tp.payment_amount, 0) - nvl (tb.bill_amount, 0) totalbalance,
		                                            c.manager_name,
		                                            c.settler_name
	                                            from
		                                            t_client c
	                                            left join (
		                                            select
			                                            r.client_id,
			                                            sum (amount) receipt_amount
		                                            from
			                                            t_receipt r
		                                            where
			                                            r.status = 1
		                                            group by
			                                            r.client_id
	                                            ) tr on tr.client_id = c. id
	                                            left join (
		                                            select
			                                            p .client_id,
			                                            sum (amount) payment_amount
		                                            from
			                                            t_client_payment p
		                                            where
			                                            p .status = 1
		                                            group by
			                                            p .client_id
	                                            ) tp on tp.client_id = c. id
	                                            left join (
		                                            select
			                                            cb.client_id,
			                                            sum (cb.bill_amount) bill_amount,
			                                            sum (bi.cnt) cnt
		                                            from
			                                            t_client_bill cb,
			                                            (select bill_id, count (id) cnt from t_client_bill_item group by bill_id) bi
		                                            where
			                                            cb. id = bi.bill_id
		                                            and cb.payment_status = 0
		                                            group by
			                                            cb.client_id
	                                            ) tb on tb.client_id = c. id
	                                            ) t
                                            where 1 = 1 {0}
                                            ) where rownum <= 5000 ", where);

                if (!string.IsNullOrEmpty(sql))
                {
                    // The worker runs the request off the UI thread. The completion handler then
                    // runs on the starting thread and publishes the result.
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
                        // After a failed request e.Result is null, so DataTable is set to null and
                        // the grid empties.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Clears on the calling thread before the request so the grid empties while
                    // loading.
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
        /// 授信更改
        /// </summary>
        public void update()
        {
            // The local ClientId shadows the property; only the dialog receives the row's id.
            int? ClientId = null;
            if (Row != null)
            {
                ClientId = Row["CLIENTID"].Convert<int?>();
                // The client id reaches the dialog through SetCreditLineViewModel.Id. Query
                // re-runs only when the dialog returns true.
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
                // Without a current row, only a localised prompt appears.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

  

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete()
        {
            // A null DataTable makes AsEnumerable throw, and this catch shows the message.
            try
            {
                // Reads the client id from the CLIENTID column of the query and expects a
                // parseable bool in "IsSelected" on every row.
                var ids = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["CLIENTID"].ToString()).ToList();

                // No selected rows means no confirmation and no request.
                if (ids.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Client"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Ids become [{"id":n}, ...] entries, e.g. 7 and 9 give
                        // [{"id":7},{"id":9}]. A non-integer id throws before the inner try and
                        // reaches the outer catch.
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
                            // The request times out after 60 000 ms. Only a Status of "success"
                            // triggers a reload; otherwise the server's Message is appended to the
                            // failure text.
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
