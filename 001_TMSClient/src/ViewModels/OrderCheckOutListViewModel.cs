/*
 * A WPF view model for the list of main waybills (总单). It builds a parameterised SQL query from
 * the bound filter fields and loads up to 5000 rows into DataTable. It also opens dialogs for add,
 * update, complete, detail, bagging and tracking, posts deletions, and exports the grid to Excel.
 * Every dialog action reads the selected Row's ID, MWB_NUM, STATUS or MEMO columns, and the bulk
 * select and delete go through the IsSelected column. The actions that change data re-run Query
 * when their dialog returns true, or after a successful delete, so the grid reflects the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Export;
using TMS.Client.Utils;
using TMS.Client.Views.CS;
using TMS.Client.Views.OM;
using TMS.Client.ViewModels.OM;
using TMS.Client.Models.Settings;

namespace TMS.Client.ViewModels
{
    public class OrderCheckOutListViewModel : NotificationObject
    {
        #region 命令
        /// <summary>
        /// 查询数据
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 新增
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// 详情
        /// </summary>
        public DelegateCommand DetailCommand { get; private set; }

        /// <summary>
        /// 修改
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }

        /// <summary>
        /// 完成
        /// </summary>
        public DelegateCommand CarryOutCommand { get; private set; }

        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// 总单跟踪
        /// </summary>
        public DelegateCommand TotalOrderCommand { get; private set; }

        /// <summary>
        /// 单票包装
        /// </summary>
        public DelegateCommand BagCommand { get; private set; }
        #endregion

        #region 委托字段
        /// <summary>
        /// 搜索框Action
        /// </summary>
        public Action<string> SearchAction { get; set; }
        #endregion

        #region 绑定字段
        /// <summary>
        /// 是否忙
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// Set true when a background query starts and false when it completes, so the view can
        /// show a busy state while Query runs.
        /// </summary>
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
        /// 运单显示
        /// </summary>
        private bool _isDisplayM;
        /// <summary>
        /// True when the user holds the "W_Outbound" permission; set once in the constructor
        /// alongside Visibility.
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        /// <summary>
        /// 运单显示
        /// </summary>
        private string _visibility;
        /// <summary>
        /// Holds the WPF Visibility name as a string ("Visible" or "Collapsed") so XAML can bind it
        /// directly, derived from IsDisplayM in the constructor.
        /// </summary>
        public string Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                RaisePropertyChanged("Visibility");
            }
        }

        /// <summary>
        /// 列表信息
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Result of the latest Query or Search; replacing it raises change notification so the
        /// grid rebinds, and Export, Delete, Bag and Detail all read it.
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }

        /// <summary>
        /// 选中
        /// </summary>
        private DataRowView _row;
        /// <summary>
        /// The row the grid has focused; single-row actions (update, complete, detail, bag, track)
        /// read its ID, STATUS, MWB_NUM and MEMO columns.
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
        /// 全选
        /// </summary>
        private bool? _IsSelectAll = false;
        /// <summary>
        /// Three-state select-all: null (indeterminate) leaves rows untouched, while true or false
        /// is written into every row's IsSelected column, which Delete later reads to pick its
        /// rows.
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                // Skipping null lets the header checkbox show a mixed state without wiping the
                // individual row selections.
                if (_IsSelectAll.HasValue)
                {
                    if (DataTable != null)
                    {
                        foreach (DataRow item in DataTable.Rows)
                        {
                            item["IsSelected"] = value;
                        }
                    }
                }

                RaisePropertyChanged("IsSelectAll");
            }
        }

        /// <summary>
        /// 总单号
        /// </summary>
        private string _totalOrderId;
        public string TotalOrderId
        {
            get { return _totalOrderId; }
            set
            {
                _totalOrderId = value;
                RaisePropertyChanged("TotalOrderId");
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private int? _status;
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
        /// 供应商
        /// </summary>
        private int? _serviceProviderId;
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set
            {
                _serviceProviderId = value;
                RaisePropertyChanged("ServiceProviderId");
            }
        }

        /// <summary>
        /// 服务类型
        /// </summary>
        private int? _serviceTypeId;
        public int? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set
            {
                _serviceTypeId = value;
                RaisePropertyChanged("ServiceTypeId");
            }
        }

        /// <summary>
        /// 目的网点
        /// </summary>
        private string _outSite;
        public string OutSite
        {
            get { return _outSite; }
            set
            {
                _outSite = value;
                RaisePropertyChanged("OutSite");
            }
        }

        /// <summary>
        /// 子单号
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
        /// 包裹号
        /// </summary>
        private string _packageNum;
        public string PackageNum
        {
            get { return _packageNum; }
            set
            {
                _packageNum = value;
                RaisePropertyChanged("PackageNum");
            }
        }

        /// <summary>
        /// 始
        /// </summary>
        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// 终
        /// </summary>
        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Reads the order-input preset model from SerializeUtils again on every access, so it
        /// reflects whatever the preset dialog last saved.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }
        #endregion

        #region 构造
        /// <summary>
        /// Decides the permission-driven visibility first, then wires each command to its method
        /// and the search box action to Search.
        /// </summary>
        public OrderCheckOutListViewModel()
        {
            // Permission code checked through UserPermition; with it IsDisplayM is true and
            // Visibility is "Visible", without it "Collapsed".
            string perCode = "W_Outbound";
            IsDisplayM = UserPermition.HasPermition(perCode);
            if (IsDisplayM)
                Visibility = "Visible";
            else
                Visibility = "Collapsed";

            //初始化命令
            QueryCommand = new DelegateCommand(Query);

            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            DetailCommand = new DelegateCommand(Detail);
            UpdateCommand = new DelegateCommand(Update);
            CarryOutCommand = new DelegateCommand(CarryOut);
            ExportCommand = new DelegateCommand(this.Export);
            TotalOrderCommand = new DelegateCommand(TotalOrder);
            BagCommand = new DelegateCommand(Bag);

            // The search box invokes this with its text, which runs Search's single
            // main-waybill-number lookup.
            SearchAction = new Action<string>(Search);
        }
        #endregion  

        #region 命令方法
        /// <summary>
        /// Maps each exported column's localised header to its DataTable column name and hands
        /// both, with a localised sheet title, to ExportUtils.ToExcel.
        /// </summary>
        public void Export()
        {
            // Export needs a loaded table with columns; a null table, or one with no columns,
            // shows the data-required tip instead.
            if (DataTable != null && DataTable.Columns.Count > 0)
            {
                List<ExcelGridTextColumn> excelColumns = new List<ExcelGridTextColumn>();
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.MainWayBill"), "MWB_NUM"));
                // STATUS is exported through ResourceUtils.Status under the "OrderCollection" key,
                // so the sheet shows a status label rather than the raw number.
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.State"), "STATUS", new ExcelGridConverter(value =>
                {
                    return ResourceUtils.Status("OrderCollection", value);
                })));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceProvider"), "SERVICE_PROVIDER_NAME"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceType"), "SERVICE_TYPE_NAME"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalWeight"), "TOTALWEIGHT"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalVotes"), "TOTALWAYBILLNUM"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.TotalPieces"), "TOTALPIECES"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.CheckOutOrg"), "OUT_SITE"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.Created"), "CREATE_USER"));
                excelColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.CreateTime"), "CREATE_DATE"));

                //执行导出
                ExportUtils.ToExcel(DataTable, excelColumns, Language.Get("Lang.CheckOutMainWayBill"));
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
            }
        }

        /// <summary>
        /// Opens the main-waybill tracking dialog. With no selected row it still opens, passing a
        /// null Id and an empty number, and it refreshes the list only when the dialog returns
        /// true.
        /// </summary>
        public void TotalOrder()
        {
            int? id = null;
            string MwbNum = "";
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                MwbNum = Converter.Convert<string>(Row["MWB_NUM"]);
            }
            TotalOrderTrackWindow tf = new TotalOrderTrackWindow();
            (tf.DataContext as TotalOrderTrackViewModel).Id = id;
            (tf.DataContext as TotalOrderTrackViewModel).MwbNum = MwbNum;
            if (tf.ShowDialog() == true)
            {
                Query();
            }
        }

        /// <summary>
        /// Opens the bagging dialog for the selected main waybill by passing its ID as MubId; a
        /// missing table or selection shows the select-data tip, and the list is not reloaded
        /// afterwards.
        /// </summary>
        public void Bag()
        {
            if (DataTable == null)
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            else if (Row == null)
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }

            var id = Converter.Convert<int?>(Row["ID"]);
            var bw = new Views.OM.BagWindow();
            (bw.DataContext as ViewModels.OM.BagViewModel).MubId = id;
            bw.ShowDialog();
        }
        /// <summary>
        /// 查询并显示数据
        /// </summary>
        public void Query()
        {
            // Parameters are positional "?" markers, so each value must be added in the same order
            // its condition is appended. Example: TotalOrderId "M1" with Status 1 gives [ "M1", 1
            // ] and " and a.mwb_num = ? and a.status = ?".
            List<object> parameters = new List<object>();
            string querycondition = "";
            try
            {
                // Each filter is applied only when set, so with every field empty the query
                // returns all non-zero-status main waybills, capped at 5000.
                if (!string.IsNullOrEmpty(TotalOrderId))
                {
                    parameters.Add(TotalOrderId);

                    querycondition += " and a.mwb_num = ?";
                }
                if (Status.HasValue)
                {
                    parameters.Add(Status);

                    querycondition += " and a.status = ?";
                }
                if (ServiceProviderId.HasValue)
                {
                    parameters.Add(ServiceProviderId);

                    querycondition += " and a.service_provider_id = ?";
                }
                if (ServiceTypeId.HasValue)
                {
                    parameters.Add(ServiceTypeId);

                    querycondition += " and a.service_type_id = ?";
                }
                // The value "无" is treated as no outlet selected, so it adds no filter.
                if (!string.IsNullOrEmpty(OutSite) && OutSite != "无")
                {
                    parameters.Add(OutSite);

                    querycondition += " and a.out_site = ?";
                }
                // trunc on out_date compares whole days, which makes both the start and end dates
                // inclusive. Example: 2 to 3 of a month matches anything out on either day.
                if (StartTime.HasValue)
                {

                    // Formats the date as yyyy-MM-dd with the invariant culture, so the string fed
                    // to to_date(?,'yyyy-MM-dd') matches the mask under any culture.
                    string startTime = StartTime.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    
                    parameters.Add(startTime);

                    querycondition += " and trunc(a.out_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndTime.HasValue)
                {
                    string endTime = EndTime.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    
                    parameters.Add(endTime);

                    querycondition += " and trunc(a.out_date)<=to_date(?,'yyyy-MM-dd')";
                }
                // WaybillNumberRule.ReturnNo may rewrite the typed number; a non-empty result
                // replaces the bound WaybillNum (the user sees it), otherwise the raw input is
                // searched. The match is any main waybill holding an item with that number.
                if (!string.IsNullOrEmpty(WaybillNum))
                {
                    string waybillNum = WaybillNumberRule.ReturnNo(WaybillNum);
                    if (!string.IsNullOrEmpty(waybillNum))
                    {
                        WaybillNum = waybillNum;
                    }

                    parameters.Add(WaybillNum);

                    querycondition += string.Format(" and a.id in  (select i.mwb_id from t_main_waybill_item i where i.waybill_num = ?)");
                }
                // Matches main waybills having an item with this exact package number.
                if (!string.IsNullOrEmpty(PackageNum))
                {
                    parameters.Add(PackageNum);
                    
                    querycondition += string.Format(@" and a.id in (select i.mwb_id from t_main_waybill_item i where i.package_num = ?)");
                }

                // Inner query orders by modify_date descending before rownum is applied, so the
                // cap keeps the 5000 most recently modified rows. Status 0 rows are excluded.
                // Totals come from a left-joined per-mwb_id aggregate (distinct waybill count,
                // summed scale weight and pieces), so a main waybill with no items still appears
                // with null totals.
                string sql = string.Format(@"
                                    select *
                                    from (select a.status,
                                            a.id,
                                            a.mwb_num,
                                            a.out_date,
                                            s.name            service_type_name,
                                            p.name            service_provider_name,
                                            a.out_site,
                                            b.totalwaybillnum,
                                            b.totalweight,
                                            b.totalpieces,
                                            a.create_user,
                                            a.create_date,
                                            a.memo
                                        from t_main_waybill a
                                        left join t_service_type s
                                        on a.service_type_id = s.id
                                        left join t_service_provider p
                                        on a.service_provider_id = p.id
                                        left join (select a.mwb_id, count(distinct(a.waybill_num)) totalwaybillnum,
                                                    sum(b.scale_weight) totalweight,
                                                        SUM(b.pieces) totalpieces
                                                    from t_main_waybill_item a
                                                    left join t_order b
                                                    on a.waybill_num = b.waybill_num
                                                    group by a.mwb_id) b
                                            on a.id = b.mwb_id  where 1=1 and a.status!=0 {0} order by a.modify_date desc)
                                             where rownum <= 5000", querycondition);
                if (!String.IsNullOrEmpty(sql))
                {
                    // The database call runs on a worker thread; RunWorkerCompleted is raised back
                    // on the thread that started it, so DataTable is assigned on the UI thread.
                    var backgroundWorker = new BackgroundWorker();

                    backgroundWorker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            //数据请求
                            IsLoading = true;
                            // DataColumnUtils.IsSelectedDefaultFalse is passed along with the SQL
                            // and parameters; Delete and IsSelectAll depend on the IsSelected
                            // column being present in the result.
                            var result = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = result;
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                    };

                    // When DoWork threw, e.Result was never set, so DataTable becomes null and
                    // later actions show the select-data tip.
                    backgroundWorker.RunWorkerCompleted += (sender, e) =>
                    {
                        //显示数据
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };

                    // Empties the current rows at once so stale results are not shown while the
                    // new query runs.
                    DataTable?.Clear();
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            // Opens the add dialog and re-queries only when it returns true, so cancelling leaves
            // the list as is.
            try
            {
                OrderCheckOutAddWindow orderAdd = new OrderCheckOutAddWindow();
                if (orderAdd.ShowDialog() == true)
                {
                    Query();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Needs a selected row; passes its ID to the update dialog's view model before showing it,
        /// and reloads the list on a true result.
        /// </summary>
        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);

                OrderCheckOutUpdateWindow updateWindow = new OrderCheckOutUpdateWindow();
                OrderCheckOutUpdateViewModel model = (updateWindow.DataContext as OrderCheckOutUpdateViewModel);
                model.Id = id;
                if (updateWindow.ShowDialog() == true)
                {
                    Query();
                }
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        /// <summary>
        /// 完成
        /// </summary>
        public void CarryOut()
        {
            // Status 2 is treated as already completed, using the message keyed
            // "CompletedOrderMainWayBill", and cannot be completed again. Other rows open the
            // completion dialog pre-filled with their ID and current MEMO.
            int? id = null;
            int? status = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                status = Converter.Convert<int?>(Row["STATUS"]);
                
                if (status == 2)
                    System.Windows.MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrderMainWayBill"));
                else
                {
                    CarryOutWindow tf = new CarryOutWindow();
                    (tf.DataContext as CarryOutViewModel).Id = id;
                    (tf.DataContext as CarryOutViewModel).Memo = Converter.Convert<string>(Row["MEMO"]);
                    if (tf.ShowDialog() == true)
                    {
                        Query();
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        /// <summary>
        /// 详情
        /// </summary>
        public void Detail()
        {
            // Opens the details dialog with the selected row's ID and number. For status 2 the
            // details dialog's delete control is collapsed, so completed main waybills cannot be
            // edited from there.
            try
            {
                if (DataTable == null)
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                else if (Row == null)
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                var id = Converter.Convert<int?>(Row["ID"]);
                TotalOrderDetailsWindow td = new TotalOrderDetailsWindow();
                (td.DataContext as TotalOrderDetailsViewModel).MubId = id;
                (td.DataContext as TotalOrderDetailsViewModel).MwbNum = Converter.Convert<string>(Row["MWB_NUM"]);
                if (Converter.Convert<int>(Row["STATUS"]) == 2)
                {
                    (td.DataContext as TotalOrderDetailsViewModel).DeleteVisi = "Collapsed";
                }
                td.ShowDialog();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除（已完成的总单不能删除）
        /// </summary>
        public void Delete()
        {
            // Deletes every row ticked in IsSelected, not just the focused Row, after a
            // confirmation. A missing table or an empty selection shows the select-data tip.
            try
            {
                if (DataTable == null)
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // bool.Parse on the cell's text expects "True" or "False" in the IsSelected
                // column; any other text throws and reaches the outer catch.
                List<DataRow> dataRowViews = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (dataRowViews.Count > 0)
                {
                    string msg = string.Empty;

                    var result = System.Windows.MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.OrderCollection"), Language.Get("Lang.Title.Alert"), System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        List<object> dataList = new List<object>();
                        // A single status-2 row in the selection stops the loop, and the method
                        // then returns before posting, so nothing is deleted. Each other row
                        // becomes {"id": n}, e.g. two rows give [{"id":12},{"id":15}].
                        foreach (DataRow view in dataRowViews)
                        {
                            if (view["STATUS"].ToString() == "2")
                            {
                                msg = Language.Get("Lang.Alert.CannotDelete", "Lang.CompletedOrderMainWayBill");
                                break;
                            }
                            Dictionary<string, long> dict = new Dictionary<string, long>();
                            dict.Add("id", long.Parse(view["ID"].ToString()));
                            dataList.Add(dict);
                        }

                        if (!string.IsNullOrEmpty(msg))
                        {
                            MessageBox.Show(msg);
                            return;
                        }

                        try
                        {
                            // The id list is sent as JSON to "/mainwaybill/delete" with 60000 as
                            // the timeout argument; only a result Status of "success" triggers a
                            // reload and the success message, and otherwise the server message is
                            // appended to the failure text.
                            var post = Newtonsoft.Json.JsonConvert.SerializeObject(dataList);
                            //删除
                            var deleteResult = DataRequest.Post<int?>("/mainwaybill/delete", post, 60000, true);
                            if (deleteResult.Status == "success")
                            {
                                Query();
                                if (!String.IsNullOrEmpty(msg))
                                {
                                    System.Windows.MessageBox.Show(msg);
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + deleteResult.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Looks up one main waybill by its trimmed number, or lists all when the text is empty.
        /// Unlike Query it runs on the calling thread, does not filter out status 0, counts item
        /// rows without distinct, and assigns DataTable directly, still capped at the newest 5000
        /// rows.
        /// </summary>
        public void Search(string str)
        {
            List<object> parameters = new List<object>();
            string querycondition = "";
            if (!string.IsNullOrEmpty(str))
            {
                parameters.Add(str.Trim());
                querycondition = " and a.mwb_num = ?";
            }
            try
            {
                var sql = string.Format(@"
                                    select *
                                    from (select a.status,
                                            a.id,
                                            a.mwb_num,
                                            a.out_date,
                                            s.name            service_type_name,
                                            p.name            service_provider_name,
                                            a.out_site,
                                            b.totalwaybillnum,
                                            b.totalweight,
                                            b.totalpieces,
                                            a.create_user,
                                            a.create_date,
                                            a.memo
                                        from t_main_waybill a
                                        left join t_service_type s
                                        on a.service_type_id = s.id
                                        left join t_service_provider p
                                        on a.service_provider_id = p.id
                                        left join (select a.mwb_id,count(a.waybill_num) totalwaybillnum,
                                                    sum(b.scale_weight) totalweight,
                                                        SUM(b.pieces) totalpieces
                                                    from t_main_waybill_item a
                                                    left join t_order b
                                                    on a.waybill_num = b.waybill_num
                                                    group by a.mwb_id) b
                                            on a.id = b.mwb_id  where 1=1 {0} order by a.modify_date desc)
                                             where rownum <= 5000", querycondition);
                DataTable = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
