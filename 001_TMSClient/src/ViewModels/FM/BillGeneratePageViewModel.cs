/*
 * Drives a billing screen that lists orders not yet on any client bill and turns a chosen set of
 * them into a new client bill. Query builds a filter clause from the bound search properties,
 * wraps it in a fixed select and runs it on a BackgroundWorker, which stores the result table in
 * DataList. Add and Delete read each DataList row's IsSelected column, post JSON to the server and
 * call Query again on success. Update opens an edit window for the selected Row and re-queries
 * when that window returns true. The constructor sets menu visibility from a permission, wires the
 * commands and runs the first query.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// Every property setter raises RaisePropertyChanged with its own name so bound controls
    /// refresh. Only the request inside Query runs off the calling thread.
    /// </summary>
    class BillGeneratePageViewModel : NotificationObject
    {
        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// 新增
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// 修改
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }

        /// <summary>
        /// 客户
        /// </summary>
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// IsLoading is true while a query request is in flight: the worker body sets it before the
        /// request, and the completion handler clears it.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// DataList holds the table from the latest query and is replaced as a whole on each run.
        /// Add and Delete filter its rows on the IsSelected column, so both expect a query to have
        /// filled it.
        /// </summary>
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                RaisePropertyChanged("DataList");
            }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        private int? _clientId;
        /// <summary>
        /// Client fills ClientId together with ClientName from the picker window, but Query filters
        /// on ClientName, not on this id.
        /// </summary>
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// 运单模式
        /// </summary>
        private string _model;
        public string Model
        {
            get { return _model; }
            set
            {
                _model = value;
                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// 运单号
        /// </summary>
        private string _waybillNum;
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }

        /// <summary>
        /// 转单号
        /// </summary>
        private string _transferNum;
        public string TransferNum
        {
            get { return _transferNum; }
            set
            {
                _transferNum = value;
                RaisePropertyChanged("TransferNum");
            }
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        private int? _paymentMethod;
        public int? PaymentMethod
        {
            get { return _paymentMethod; }
            set
            {
                _paymentMethod = value;
                RaisePropertyChanged("PaymentMethod");
            }
        }

        /// <summary>
        /// 销售员
        /// </summary>
        private string _managerName;
        public string ManagerName
        {
            get { return _managerName; }
            set
            {
                _managerName = value;
                RaisePropertyChanged("ManagerName");
            }
        }

        /// <summary>
        /// 账单状态
        /// </summary>
        private int? _status;
        /// <summary>
        /// When set, Status is passed to the query as the boxed nullable value and compared with
        /// o.status.
        /// </summary>
        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// 选中对象
        /// </summary>
        private DataRowView _row;
        /// <summary>
        /// Row is the currently selected grid row. Update reads its ID column, and when Row is null
        /// it only shows a prompt.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }


        private Visibility _menuVisible;

        /// <summary>
        /// The constructor sets MenuVisible once from the W_ClientBill permission; nothing else in
        /// this class changes it.
        /// </summary>
        public Visibility MenuVisible
        {
            get { return _menuVisible; }
            set
            {
                _menuVisible = value;
                RaisePropertyChanged("MenuVisible");
            }
        }

        public BillGeneratePageViewModel()
        {
            // Without the W_ClientBill permission the menu is Collapsed, so it takes no layout
            // space instead of leaving an empty gap.
            if (UserPermition.HasPermition("W_ClientBill"))
            {
                MenuVisible = Visibility.Visible;
            }
            else
            {
                MenuVisible = Visibility.Collapsed;
            }

            // Four commands are created here. The query runs at once so the list is already filled
            // when the page opens.
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            ClientCommand = new DelegateCommand(Client);
            UpdateCommand = new DelegateCommand(Update);
            Query();
        }

        /// <summary>
        /// Builds the filter from whichever search properties are set and starts the request in the
        /// background. It returns before any data arrives, and DataList is replaced when the worker
        /// completes.
        /// </summary>
        public void Query()
        {
            try
            {
                // The values and the SQL grow together. Each filter appends one value per ? it
                // adds, in the same order, because the placeholders bind by position.
                var parameters = new List<Object>();
                var sql = "";
                // The client filter is an exact match on the client name, not a partial or
                // case-insensitive match.
                if (!string.IsNullOrEmpty(ClientName))
                {
                    parameters.Add(ClientName);
                    sql += " and  c.name = ?";
                }

                if (BeginDate.HasValue)
                {
                    // The date is formatted as year-month-day whatever the current culture, so
                    // that to_date can read the value as 'yyyy-MM-dd'. For example, 5 March 2024
                    // becomes "2024-03-05".
                    var beginDateTime = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(beginDateTime);
                    sql += " and trunc(o.create_date) >= to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate.HasValue)
                {
                    // This is formatted the same way as BeginDate. Because the SQL compares
                    // trunc(o.create_date) against it, the bound includes the whole end day.
                    var endDateTime = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(endDateTime);
                    sql += " and trunc(o.create_date) <= to_date(?,'yyyy-MM-dd')";
                }

                if (!string.IsNullOrWhiteSpace(WaybillNum))
                {
                    // The waybill box may hold several numbers separated by any whitespace. For
                    // example, "A1  B2" plus a newline and "C3" splits into three values and gives
                    // three placeholders. Trimming first keeps empty entries off the ends.
                    var wayBillNums = Regex.Split(WaybillNum.Trim(), "[\\s]+");
                    var ins = "";
                    foreach (var wayNum in wayBillNums)
                    {
                        parameters.Add(wayNum);
                        ins += ",?";
                    }
                    // Substring(1) drops the leading comma, turning ",?,?,?" into "?,?,?".
                    sql += string.Format("and o.waybill_num in ({0}) ", ins.Substring(1));
                }

                if (!string.IsNullOrWhiteSpace(TransferNum))
                {
                    // Transfer numbers are split and bound exactly like waybill numbers.
                    var transferNums = Regex.Split(TransferNum.Trim(), "[\\s]+");
                    var ins = "";
                    foreach (var transferNum in transferNums)
                    {
                        parameters.Add(transferNum);
                        ins += ",?";
                    }
                    sql += string.Format("and o.transfer_num in ({0}) ", ins.Substring(1));
                }

                if (!string.IsNullOrEmpty(Model))
                {
                    parameters.Add(Model);
                    sql += " and  o.express_model_code = ?";
                }

                // The salesperson filter is skipped when ManagerName is empty or equals the
                // literal "无", so that value matches every manager.
                if (!string.IsNullOrEmpty(ManagerName) && !"无".Equals(ManagerName))
                {
                    parameters.Add(ManagerName);
                    sql += " and   c.manager_name = ?";
                }


                if (Status.HasValue)
                {
                    parameters.Add(Status);
                    sql += " and  o.status = ?";
                }

                // Sorting by descending id inside the subquery comes before rownum is applied in
                // the outer select.
                sql += " ORDER BY O.ID DESC";

                // The rows returned are shipped orders capped at 5000, excluding any whose waybill
                // number already appears on a client bill item, so billed orders never show. The
                // sorted query is wrapped so that rownum keeps the newest 5000.
                var resultSql = string.Format(@"
                                select * from (select
                                    o.id as order_id,
                                    o.client_id,
                                    c.name as client_name,
                                    o.express_model_code,
                                    em.name as express_model_name,
                                    sp.service_provider_id,
                                    sp.name as service_provider_name,
                                    o.weight,
                                    o.total_amount as amount,
                                    o.waybill_num,
                                    o.des,
                                    o.refer_num,
                                    o.transfer_num,
                                    c.manager_name,
                                    to_char(o.create_date,'yyyy-mm-dd hh24:mi') as create_date,
                                    o.sign_date

                                    from t_order o
                                    left join (select s.name,s.id service_provider_id,t.id from t_service_provider s 
                                            left join t_service_type t 
                                            on s.id=t.service_provider_id) sp on sp.id=o.service_type_id
                                    left join t_express_model em on em.code=o.express_model_code
                              left join t_client c
                              on c.id = o.client_id
                                    where 1=1
                                   and  not exists   (select 1 from t_client_bill_item cbi where cbi.waybill_num =  o.waybill_num)
                                {0}) where rownum<=5000
                                    ", sql);
                if (!string.IsNullOrEmpty(resultSql))
                {
                    var bd = new BackgroundWorker();
                    // This body runs off the UI thread. IsLoading is set here before the request,
                    // and errors are shown from this thread.
                    bd.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;

                            // The parameter list is turned into an array in placeholder order. The
                            // call blocks this worker thread, not the UI thread.
                            var result = DataRequest.Query(resultSql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = result;
                        }
                        catch (Exception ex)
                        {
                            // If the request throws, e.Result is never set, so the completion
                            // handler assigns null to DataList and clears IsLoading.
                            MessageBox.Show(ex.Message);
                        }

                    };
                    // The BackgroundWorker raises this handler on the thread that started the
                    // worker, so DataList is replaced there.
                    bd.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataList = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Clearing the current table empties the grid while the new query runs. The
                    // null-conditional call skips this on the first query, when DataList is still
                    // null.
                    DataList?.Clear();
                    bd.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }

        /// <summary>
        /// Opens the client picker as a modal dialog. ShowDialog returns a nullable bool, and only
        /// an explicit true copies the chosen id and name, so a cancel keeps the previous filter.
        /// </summary>
        public void Client()
        {
            var client = new ClientSelectWindow();
            var result = client.ShowDialog();
            if (result == true)
            {
                ClientId = client.ClientId;
                ClientName = client.ClientName;
            }
        }

        /// <summary>
        /// Creates one client bill from the checked orders. Every checked row must belong to the
        /// same client, and the user must confirm. On success the list is reloaded, so the newly
        /// billed orders drop out through the query's not exists check.
        /// </summary>
        public void Add()
        {
            try
            {
                // bool.Parse accepts only "True" or "False" in any case. Any other text in
                // IsSelected throws, and the outer catch shows the message.
                var selectLists = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

                if (selectLists.Count > 0)
                {
                    // Rows are grouped by the text of CLIENT_ID. For example, checked rows for
                    // clients 7, 7 and 9 form two groups, so the user is told to pick one client
                    // and nothing is posted.
                    var clientCount = selectLists.GroupBy(c => c["CLIENT_ID"].ToString()).Count();
                    if (clientCount > 1)
                    {
                        MessageBox.Show(Language.Get("Lang.PleaseCheckTheOneUser"));
                        return;
                    }

                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.AddBillSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {

                        // This local shadows the ClientId property. It is the raw cell of the
                        // first checked row, which the group check has already shown to be shared
                        // by every checked row.
                        var ClientId = selectLists[0]["CLIENT_ID"];
                        string orderIds = "";
                        foreach (var order in selectLists)
                        {
                            // Ids are joined with commas. For rows 12 and 15 the loop builds
                            // ",12,15", and Substring(1) then gives "12,15".
                            orderIds += "," + order["ORDER_ID"];
                        }
                        if (!string.IsNullOrEmpty(orderIds))
                        {
                            orderIds = orderIds.Substring(1);
                        }
                        // Both fee dates are set to the current local time, and status is fixed at
                        // 1. The order ids travel as the single comma-joined string.
                        var jsonObj = new
                        {
                            client_id = ClientId,
                            fee_start_date = GetTimeStamp(),
                            fee_end_date = GetTimeStamp(),
                            status = 1,
                            order_ids = orderIds
                        };

                        var jsonString = JsonConvert.SerializeObject(jsonObj);
                        var response = DataRequest.Post<int?>("/fm/clientBill", jsonString, 60 * 1000, true);

                        // Only a Status of "success" counts as success. Any other value shows the
                        // server's message after the failure text, and the list is left as it is.
                        if (response.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.AddSuccess"));
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.AddFailed") + " " + response.Message);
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

        /// <summary>
        /// Returns the local current time as year-month-day hour:minute:second on a 24-hour clock,
        /// for the bill's fee dates.
        /// </summary>
        private static string GetTimeStamp()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }


        /// <summary>
        /// Deletes client bills for the checked rows after the user confirms. The ids go to the
        /// server as a JSON array of objects that each have one id field.
        /// </summary>
        public void Delete()
        {
            try
            {
                // Checked rows are reduced to the text of their BILL_ID column. bool.Parse throws
                // on any value other than True or False, and the outer catch reports it.
                var selectLists = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["BILL_ID"].ToString()).ToList();
                if (selectLists.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        var deleteLists = new List<Object>();
                        foreach (var select in selectLists)
                        {
                            // Each id becomes its own dictionary. For ids 3 and 8 the serialized
                            // body is [{"id":3},{"id":8}]. long.Parse throws on non-numeric text
                            // before any request is sent.
                            Dictionary<string, long> orderId = new Dictionary<string, long>();
                            orderId.Add("id", long.Parse(select.ToString()));
                            deleteLists.Add(orderId);
                        }

                        // Errors from serializing or posting are shown here, and the method
                        // returns without re-querying.
                        try
                        {
                            var jsonString = JsonConvert.SerializeObject(deleteLists);
                            var response = DataRequest.Post<int?>("/fm/clientBill/delete", jsonString, 60 * 1000, true);

                            if (response.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + response.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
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

        /// <summary>
        /// Opens the bill edit window for the selected row and passes in its id. The window builds
        /// its own view model, which is taken from the window's DataContext.
        /// </summary>
        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                // Converter.Convert turns the ID cell into int?. The next line widens it to Int64?
                // and keeps null as null.
                id = Converter.Convert<int?>(Row["ID"]);
                var addBillWindow = new AddBillWindow();
                var addBillViewModel = (addBillWindow.DataContext as AddBillViewModel);
                addBillViewModel.Id = id == null ? null : (Int64?)id.Value;

                var result = addBillWindow.ShowDialog();

                // The list is reloaded only when the dialog returns true; cancelling leaves it
                // unchanged.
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
    }
}
