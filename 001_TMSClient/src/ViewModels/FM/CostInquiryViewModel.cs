/*
 * Backs a cost inquiry screen by turning optional filter properties into a parameterized SQL query
 * that joins orders with summed costs per waybill number. It loads the result into DataList on a
 * background worker and exposes commands to refresh, pick a client, export to Excel and open
 * cost-editing dialogs. Every property setter raises a change notification so bound controls
 * update. The constructor sets menu visibility from a permission, wires the commands and runs
 * Query once. Each dialog command re-runs Query only when its window returns true, and CostInfo
 * depends on the Row selected in the grid.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace TMS.Client.ViewModels.FM
{
    class CostInquiryViewModel : NotificationObject
    {

        /// <summary>
        /// 数据库查询按钮
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 修改按钮
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }

        /// <summary>
        /// 添加按钮
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }

        /// <summary>
        /// 客户按钮
        /// </summary>
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// 导出按钮
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// 明细按钮
        /// </summary>
        public DelegateCommand DetailCommand { get; private set; }

        /// <summary>
        /// Opens the cost allocation dialog; it is assigned in the constructor together with the
        /// bulk-add and edit commands below.
        /// </summary>
        public DelegateCommand CostAllocationCommand { get; private set; }

        /// <summary>
        /// Backing value for IsLoading; Query sets it to true inside the worker before the database
        /// call and to false in the completion handler after empty rows are pruned.
        /// </summary>
        private bool _isLoading = false;

        public DelegateCommand BulkAddCostCommand { get; private set; }

        public DelegateCommand CostInfoCommand { get; private set; }

        /// <summary>
        /// 菜单权限
        /// </summary>
        private Visibility _menuVisible;

        /// <summary>
        /// 是否加载中
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }


        /// <summary>
        /// 从数据库查出来的数据集
        /// </summary>	
        private DataTable _dataList;

        /// <summary>
        /// Result of the last Query, read by Export. It is replaced as a whole in the completion
        /// handler and becomes null when the worker failed. Its column names are the upper-case
        /// forms of the select list aliases, such as WAYBILL_NUM and TOTAL_COST.
        /// </summary>
        public DataTable DataList
        {
            get
            {
                return _dataList;
            }
            set
            {
                _dataList = value;
                RaisePropertyChanged("DataList");
            }
        }

        private DataRowView _row;

        /// <summary>
        /// Row currently selected in the grid; CostInfo reads its ORDER_ID column and stops with a
        /// prompt while it is null.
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

        /// <summary>
        /// 客户Id
        /// </summary>
        private int? _clientId;

        /// <summary>
        /// Filled by Client together with ClientName; the query filter itself matches on
        /// ClientName.
        /// </summary>
        public int? ClientId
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

        /// <summary>
        /// 客户名称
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

        /// <summary>
        /// Only the date part is used: Query formats it without a time and compares it with the
        /// truncated order creation date, so both bounds include their whole day.
        /// </summary>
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
        /// 快件形式Id
        /// </summary>
        private int? _modelId = null;

        public int? ModelId
        {
            get
            {
                return _modelId;
            }

            set
            {
                _modelId = value;
                RaisePropertyChanged("ModelId");
            }
        }

        /// <summary>
        /// 运单号
        /// </summary>
        private string _waybillNum;

        /// <summary>
        /// May hold several numbers separated by any whitespace, including new lines; Query splits
        /// them into an IN list.
        /// </summary>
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
        /// 中转单号（货物标识）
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
        /// 描述
        /// </summary>
        private string _des;

        /// <summary>
        /// Matched as a substring anywhere in the order description, not as an exact value.
        /// </summary>
        public string Des
        {
            get { return _des; }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }

        /// <summary>
        /// 接单员Id
        /// </summary>
        private int? _managerNameId;

        /// <summary>
        /// User id; Query maps it to the user's name through t_user, because the order rows are
        /// filtered on manager_name.
        /// </summary>
        public int? ManagerNameId
        {
            get
            {
                return _managerNameId;
            }

            set
            {
                _managerNameId = value;
                RaisePropertyChanged("ManagerNameId");
            }
        }

        /// <summary>
        /// Set in the constructor from the W_Cost permission: Visible when granted, otherwise
        /// Collapsed.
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

        /// <summary>
        /// Runs Query as its last step, so the grid starts loading as soon as the view model is
        /// created, with every filter still empty.
        /// </summary>
        public CostInquiryViewModel()
        {
            //权限控制
            if (Utils.UserPermition.HasPermition("W_Cost"))
            {
                MenuVisible = Visibility.Visible;
            }
            else
            {
                MenuVisible = Visibility.Collapsed;
            }
            //查询
            QueryCommand = new DelegateCommand(Query);
            //客户选择
            ClientCommand = new DelegateCommand(Client);
            //导出Excel
            ExportCommand = new DelegateCommand(Export);

            CostAllocationCommand = new DelegateCommand(CostAllocation);
            BulkAddCostCommand = new DelegateCommand(BulkAddCost);
            CostInfoCommand = new DelegateCommand(CostInfo);
            //初始化
            Query();
        }
        /// <summary>
        /// 添加/修改成本
        /// </summary>
        public void CostAllocation()
        {
            // ShowDialog blocks and returns a nullable bool; only an explicit true triggers a
            // refresh, while false or null leaves the grid unchanged.
            var t = new Views.FM.CostAllocationWindow();
            if (t.ShowDialog() == true)
            {
                Query();
            }
        }
        /// <summary>
        /// 批量添加成本
        /// </summary>
        public void BulkAddCost()
        {
            // Same pattern as CostAllocation: the grid is refreshed only when the window reports
            // true.
            Views.FM.BulkAddCostWindow window = new Views.FM.BulkAddCostWindow();
            if (window.ShowDialog() == true)
            {
                Query();
            }
        }
        /// <summary>
        /// 编辑成本
        /// </summary>
        public void CostInfo()
        {
            // Without a selected row there is no order id to pass, so a localized prompt is shown
            // and no window opens.
            if (Row == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            // The order id is set on the window's CostInfoViewModel before ShowDialog, because the
            // call blocks and the id has to be in place when the dialog runs; ORDER_ID goes
            // through Utils.Converter to an int?.
            Views.FM.CostInfoWindow window = new Views.FM.CostInfoWindow();
            (window.DataContext as CostInfoViewModel).OrderId = Utils.Converter.Convert<int?>(Row["ORDER_ID"]);
            if (window.ShowDialog() == true)
            {
                Query();
            }
        }
        /// <summary>
        /// Builds a WHERE suffix and a parameter list side by side from the filter properties,
        /// skipping any that are null or empty, then runs the finished SQL on a BackgroundWorker so
        /// the UI stays responsive during the database call.
        /// </summary>
        public void Query()
        {
            string sql = "";
            try
            {
                // Values bind to the ? markers by position, so every Add must happen in the same
                // order as its fragment is appended to where.
                var parameters = new List<object>();

                // Each fragment starts with and because the whole string is appended after where
                // 1=1 and rownum<=5000 in the final SQL.
                string where = "";

                //客户名称
                if (!string.IsNullOrEmpty(ClientName))
                {
                    // Exact match against client_name, which the inner select takes from t_client.
                    parameters.Add(ClientName);
                    where += @" and ot.client_name = ?";
                }

                //起始时间
                if (BeginDate != null)
                {
                    // Formats the date as year-month-day regardless of the current culture, so
                    // the SQL can parse it with to_date(?,'yyyy-MM-dd').
                    var withoutHour = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(withoutHour);
                    where += @" and trunc(ot.create_date)>=to_date(?,'yyyy-MM-dd')";
                }
                //结束时间
                if (EndDate != null)
                {
                    var withoutHour = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(withoutHour);
                    where += @" and trunc(ot.create_date)<=to_date(?,'yyyy-MM-dd')";
                }

                //运单号
                if (!string.IsNullOrWhiteSpace(WaybillNum))
                {
                    // Trim first so leading or trailing whitespace yields no empty element, then
                    // split on runs of whitespace. For input "A1  B2\nC3" the array is A1, B2, C3,
                    // which adds three parameters.
                    var waybillNumArray = Regex.Split(WaybillNum.Trim(), "[\\s]+");
                    // Gains ",?" per number; Substring(1) drops the leading comma, so ",?,?,?"
                    // becomes "?,?,?" inside the IN list. The array is not empty here because the
                    // text was checked for non-whitespace.
                    string whereWaybillNum = "";
                    foreach (var number in waybillNumArray)
                    {
                        parameters.Add(number);
                        whereWaybillNum += ",?";
                    }
                    where += string.Format(" and ot.waybill_num in ({0}) ", whereWaybillNum.Substring(1));
                }
                //货物标识
                if (!string.IsNullOrWhiteSpace(TransferNum))
                {
                    // Same splitting and IN-list construction as for waybill numbers.
                    var transferNumArray = Regex.Split(TransferNum.Trim(), "[\\s]+");
                    string whereTransferNum = "";
                    foreach (var n in transferNumArray)
                    {
                        parameters.Add(n);
                        whereTransferNum += ",?";
                    }
                    where += string.Format("and ot.transfer_num in ({0}) ", whereTransferNum.Substring(1));
                }


                //快件
                if (ModelId != null)
                {
                    // Compared with express_id, which is the t_express_model id joined on the
                    // order's express model code.
                    parameters.Add(ModelId);
                    where += " and ot.express_id  = ?";
                }

                //描述
                if (!string.IsNullOrEmpty(Des))
                {
                    // The value stays a bound parameter and is concatenated between % wildcards
                    // inside the SQL, giving a contains match.
                    parameters.Add(Des);
                    where += String.Format(@" and ot.des like '%'||?||'%'");
                }

                //接单员
                if (ManagerNameId != null)
                {
                    // Translates the selected user id into the name stored on the order through a
                    // subquery on t_user.
                    parameters.Add(ManagerNameId);
                    where += " and ot.manager_name in (select u.name from t_user u where u.id =? )";
                }


                // The inner select ot lists orders with client and express model names via left
                // joins, so orders lacking either still appear. ct sums costs per waybill number
                // from two sources combined with union all: service provider bill item amounts and
                // per-order t_cost totals mapped to the order's waybill number. For a waybill with
                // bill items of 10 and 5 and t_cost rows summing to 3, total_cost is 18. The right
                // join keeps every ct group even when no order matches, leaving the ot columns
                // null.
                sql = string.Format(@"
                                            select 
                                            ot.*,
                                            ct.total_cost from (select
                                            o.id order_id,
                                            c.name         client_name,
                                            o.manager_name,
                                            o.create_date,
                                            e.name         express_name,
                                            e.id express_id,
                                            o.waybill_num,
                                            o.transfer_num,
                                            o.weight,
                                            o.total_amount,
                                            o.des
                                            from t_order o
                                            left join t_client c on o.client_id = c.id
                                            left join t_express_model e on o.express_model_code = e.code) ot
                                            right join (select sum(t.amount) total_cost,t.waybill_num from 
                                                       ( select i.waybill_num, i.service_provider_amount amount
                                                           from t_service_provider_bill_item i
                                                         union all
                                                         select c.waybill_num, c.amount
                                                           from (
                                                                  select o.waybill_num, co.other_cost amount
                                                                   from t_order o
                                                                  right join (select sum(cc.amount) other_cost, cc.order_id
                                                                                from t_cost cc
                                                                               group by cc.order_id) co
                                                                     on o.id = co.order_id) c) t group by t.waybill_num)ct
                                                                     on ot.waybill_num=ct.waybill_num where 1=1 and rownum<=5000 {0}", where);
                if (!string.IsNullOrEmpty(sql))
                {
                    // DoWork runs on a thread-pool thread, so DataList is cleared through the
                    // dispatcher; RunWorkerCompleted is raised on the synchronization context that
                    // started the worker, which for calls from the UI is the UI thread.
                    BackgroundWorker worke = new BackgroundWorker();
                    worke.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() => DataList?.Clear()));
                            IsLoading = true;

                            // sql and parameters are fully built before RunWorkerAsync, so the
                            // worker only reads the captured values.
                            var result = Utils.DataRequest.Query(sql, parameters.ToArray(), Utils.DataColumnUtils.IsSelectedDefaultFalse, true);

                            e.Result = result;

                        }
                        catch (Exception ex)
                        {
                            // On failure e.Result is never set, so the completion handler receives
                            // null and DataList becomes null instead of keeping earlier rows.
                            MessageBox.Show(ex.Message);
                        }
                    };

                    worke.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataList = (DataTable)e.Result;

                        // Rows with a null or empty WAYBILL_NUM, such as cost groups the right
                        // join found no order for, are removed. The loop runs from the last index
                        // down so a removal does not shift rows still to be visited.
                        if (DataList != null && DataList.Rows.Count > 0)
                        {
                            // 删除空的行
                            for (int j = DataList.Rows.Count - 1; j >= 0; j--)
                            {
                                var row = DataList.Rows[j];
                                // DBNull.ToString() returns an empty string, so database nulls
                                // count as empty here too.
                                if (string.IsNullOrEmpty(row["WAYBILL_NUM"] == null ? "" : row["WAYBILL_NUM"].ToString()))
                                {
                                    DataList.Rows.Remove(row);
                                }
                            }
                        }

                        // Reached whether or not rows came back, so the loading indicator clears
                        // after a failed query as well.
                        IsLoading = false;

                    };

                    worke.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 选客户
        /// </summary>
        public void Client()
        {
            // Both values change only when the dialog returns true; a cancelled selection keeps
            // the previous client filter.
            var dialog = new Views.WIN.ClientSelectWindow();
            if (dialog.ShowDialog() == true)
            {
                ClientId = dialog.ClientId;
                ClientName = dialog.ClientName;
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void Export()
        {
            // Guards against an absent result, for example after a failed query left DataList
            // null.
            if (DataList == null || DataList.Columns.Count == 0)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Tips.DataRequired"));
                return;
            }

            // Each entry pairs a localized header with a column name from the query's select list,
            // such as TOTAL_COST from the cost subquery.
            var columns = new List<Export.ExcelGridTextColumn>();
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.CreateTime"), "CREATE_DATE"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.ClientName"), "CLIENT_NAME"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.Weight"), "WEIGHT"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.Price"), "TOTAL_AMOUNT"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.Des"), "DES"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.Cost"), "TOTAL_COST"));
            columns.Add(new Export.ExcelGridTextColumn(Utils.Language.Get("Lang.ExpressModel"), "EXPRESS_NAME"));

            Utils.ExportUtils.ToExcel(DataList, columns, Utils.Language.Get("Lang.CostInquiry"));
        }
    }
}
