/*
 * Backs an order tracking screen. The user sets filters, Query turns them into one SQL statement
 * with ? placeholders and runs it on a background thread, and the rows land in DataTable, whose
 * IsSelected column drives the bulk actions. Destination and track-name pickers filter the full
 * lists kept in SaveDes and SaveTrack into DesList and DataTrack as the user types. GetTrack,
 * Delete and BulkAdd read the checked rows of DataTable, while OrderInfo and Track act on the
 * single Row; Delete, BulkAdd and OrderInfo call Query again after success. DataTable must have
 * been filled by Query before the selection-based commands have anything to act on.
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
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class OrderTrackManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Each command is assigned once in the constructor and runs the method of the same name
        /// without the Command suffix; none is given a can-execute condition.
        /// </summary>
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand SelectTrackCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand TrackCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand OrderInfoCommand { get; private set; }
        public DelegateCommand GetTrackCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand BulkAddCommand { get; private set; }
        public bool IsSelected { get; set; }
        private bool _isDisplayM;
        /// <summary>
        /// Set from the W_OrderTracking permission in the constructor, where OrderTrackingAuth is
        /// derived from it once; setting this property later does not update OrderTrackingAuth.
        /// </summary>
        public bool IsDisplayM
        {
            get => _isDisplayM;
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }
        private List<IntEntry> _dataStatus;
        /// <summary>
        /// Status checkbox list from EnumProvider; Query adds one placeholder and one parameter for
        /// each entry whose IsSelected is true.
        /// </summary>
        public List<IntEntry> DataStatus
        {
            get => _dataStatus;
            set
            {
                _dataStatus = value;
                RaisePropertyChanged("dataStatus");
            }
        }
        //key权限控制
        private string _orderTrackingAuth;
        /// <summary>
        /// Holds "Visible" or "Collapsed", the names of WPF Visibility values, chosen in the
        /// constructor from IsDisplayM.
        /// </summary>
        public string OrderTrackingAuth
        {
            get
            {
                return _orderTrackingAuth;
            }
            set
            {
                _orderTrackingAuth = value;
                RaisePropertyChanged("OrderTrackingAuth");
            }
        }
        private bool _isLoading = false;
        /// <summary>
        /// Set to true inside the worker that Query starts and back to false in its completion
        /// handler.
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

        private List<Destination> _saveDes;// 目的地集合
        /// <summary>
        /// Full destination list; it is never filtered, so SelectDes always filters from it and
        /// copies it back into DesList when Des is empty.
        /// </summary>
        public List<Destination> SaveDes
        {
            get
            {
                return _saveDes;
            }
            set
            {
                _saveDes = value;
                RaisePropertyChanged("SaveDes");
            }
        }

        private List<Destination> _desList;// 目的地集合
        /// <summary>
        /// Destinations offered in the drop-down; SelectDes replaces it with a new filtered list on
        /// each call.
        /// </summary>
        public List<Destination> DesList
        {
            get
            {
                return _desList;
            }
            set
            {
                _desList = value;
                RaisePropertyChanged("DesList");
            }
        }

        private bool _isDropDownOpen = false;
        /// <summary>
        /// Set to true by SelectDes whenever it filters; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return _isDropDownOpen;
            }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }

        private bool _isDropDownOpenTrack = false;
        /// <summary>
        /// Set to true by SelectTrack whenever it filters; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool IsDropDownOpenTrack
        {
            get
            {
                return _isDropDownOpenTrack;
            }
            set
            {
                _isDropDownOpenTrack = value;
                RaisePropertyChanged("IsDropDownOpenTrack");
            }
        }

        private DataTable _dataTrack;// 轨迹集合
        /// <summary>
        /// Track names shown in the drop-down; SelectTrack replaces it with a filtered copy built
        /// from SaveTrack.
        /// </summary>
        public DataTable DataTrack
        {
            get
            {
                return _dataTrack;
            }
            set
            {
                _dataTrack = value;
                RaisePropertyChanged("DataTrack");
            }
        }

        private DataTable _saveTrack;// 轨迹集合
        /// <summary>
        /// Full track table that SelectTrack filters from and that is never changed here.
        /// </summary>
        public DataTable SaveTrack
        {
            get
            {
                return _saveTrack;
            }
            set
            {
                _saveTrack = value;
                RaisePropertyChanged("SaveTrack");
            }
        }

        private DataTable _dataTable;

        /// <summary>
        /// Result rows of the last Query, replaced as a whole when the background query completes;
        /// GetTrack, BulkAdd and Delete read each row's IsSelected value with bool.Parse, and
        /// Export writes the whole table.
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


        private DataRowView _row;
        /// <summary>
        /// Currently selected grid row; OrderInfo and Track read its ID (and OrderInfo its
        /// CLIENT_ID and WAYBILL_NUM) and show a prompt when it is null.
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        private bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                // A null value, as from an indeterminate tri-state checkbox, or no loaded table
                // leaves the rows unchanged; otherwise true or false is written into the
                // IsSelected column of every row, which is the column GetTrack, BulkAdd and Delete
                // read.
                if (_IsSelectAll == null || DataTable == null)
                {

                }
                else
                {
                    foreach (System.Data.DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;

                    }
                }

                RaisePropertyChanged("IsSelectAll");
            }
        }

        public int? _serviceProviderId;
        /// <summary>
        /// When not null, Query adds the filter b.service_provider_id = ? with this value.
        /// </summary>
        public int? ServiceProviderId
        {
            get
            {
                return _serviceProviderId;
            }
            set
            {
                _serviceProviderId = value;
                RaisePropertyChanged("ServiceProviderId");

            }
        }
        public string _expressModelCode;
        /// <summary>
        /// When not empty, Query filters on o.express_model_code = ? with this exact code.
        /// </summary>
        public string ExpressModelCode
        {
            get
            {
                return _expressModelCode;
            }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }
        public string _clientName;
        /// <summary>
        /// Set by Client from the selection window; Query matches it as a substring of the client
        /// name.
        /// </summary>
        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
        private int _numberType;
        /// <summary>
        /// Chooses how Query reads Number: 0 matches waybill numbers, 1 transfer numbers, 2 either;
        /// any other value leaves Number out of the filter.
        /// </summary>
        public int NumberType
        {
            get
            {
                return _numberType;
            }
            set
            {
                _numberType = value;
                RaisePropertyChanged("NumberType");
            }
        }
        public int? _clientId;
        /// <summary>
        /// Set together with ClientName when a client is picked in Client.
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
        public string _number;
        /// <summary>
        /// Free text with one number per line; Query splits it on "\r\n" and adds one placeholder
        /// per line.
        /// </summary>
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                RaisePropertyChanged("Number");
            }
        }
        public string _dateType = "业务日期";
        /// <summary>
        /// The initial value equals the first case of the switch in Query, so by default StartTime
        /// and EndTime filter on CREATE_DATE.
        /// </summary>
        public string DateType
        {
            get
            {
                return _dateType;
            }
            set
            {
                _dateType = value;
                RaisePropertyChanged("DateType");
            }
        }
        public DateTime? _startTime;
        /// <summary>
        /// Inclusive lower bound on the date column picked by DateType; compared by day only, and
        /// ignored when null.
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }
        public DateTime? _endTime;
        /// <summary>
        /// Inclusive upper bound on the date column picked by DateType; compared by day only, and
        /// independent of StartTime, so either bound may be set alone.
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }
        public string _des = "";
        /// <summary>
        /// Text of the destination box: SelectDes uses it to filter DesList, and Query requires
        /// o.des to equal it exactly when it is not empty.
        /// </summary>
        public string Des
        {
            get
            {
                return _des;
            }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }
        private string _trackName = "";
        /// <summary>
        /// Text of the track box: SelectTrack uses it to filter DataTrack, and Query requires
        /// a.local_info to equal it unless it is empty or the localized Lang.None text.
        /// </summary>
        public string TrackName
        {
            get
            {
                return _trackName;
            }
            set
            {
                _trackName = value;
                RaisePropertyChanged("TrackName");
            }
        }
        public int? _status;
        public int? Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderTrackManagementViewModel()
        {
            // The permission decides both IsDisplayM and the Visibility name in OrderTrackingAuth;
            // it is read only here, at construction.
            IsDisplayM = UserPermition.HasPermition("W_OrderTracking");
            //判断权限
            if (IsDisplayM == true)
            {
                OrderTrackingAuth = "Visible";
            }
            else
            {
                OrderTrackingAuth = "Collapsed";
            }


            // Each list is loaded twice, once as the full source (SaveDes, SaveTrack) and once as
            // the list the drop-down shows (DesList, DataTrack), so filtering never loses entries.
            SaveDes = new DynamicDataProvider().Destination;
            DesList = new DynamicDataProvider().Destination;
            DataTrack = new DynamicDataProvider().OrderTracks;
            SaveTrack = new DynamicDataProvider().OrderTracks;


            SelectDesCommand = new DelegateCommand(SelectDes);
            //按钮初始化
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            TrackCommand = new DelegateCommand(Track);
            ClientCommand = new DelegateCommand(Client);
            OrderInfoCommand = new DelegateCommand(OrderInfo);
            GetTrackCommand = new DelegateCommand(GetTrack);
            ExportCommand = new DelegateCommand(Export);
            BulkAddCommand = new DelegateCommand(BulkAdd);
            SelectTrackCommand = new DelegateCommand(SelectTrack);
            // DataStatus provides the status checkboxes whose checked values Query turns into an
            // o.status in (...) filter.
            EnumProvider p = new EnumProvider();
            DataStatus = p.OrderStatus;
        }
        /// <summary>
        /// 推送
        /// </summary>
        public void GetTrack()
        {
            // Errors from parsing the rows, serializing or the request are all caught below and
            // shown as a message box.
            try
            {
                //判断数据是否为空
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                List<object> waybillList = new List<object>();
                // Only rows whose IsSelected text parses to true are taken; bool.Parse throws for
                // any text other than true or false in any letter case, which lands in the catch.
                List<string> WaybillNumList = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["WAYBILL_NUM"].ToString()).ToList();
                //判断当前是否选中
                if (WaybillNumList.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                foreach (string id in WaybillNumList)
                {
                    Dictionary<string, object> waybillDic = new Dictionary<string, object>();
                    waybillDic.Add("id", id.ToString());
                    waybillList.Add(waybillDic);
                }
                // For selected waybills A1 and A2 the body is [{"id":"A1"},{"id":"A2"}], the
                // waybill number being sent under the key id.
                string postData = JsonConvert.SerializeObject(waybillList);
                // 发请求
                Result<object> res = DataRequest.Post<object>("/tracking/waybillNum", postData, 60000, true);
                // Only the exact status string "success" counts as sent; any other status shows
                // the failure text followed by the server message.
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.InstructionSent"));
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.InstructionSentFail") + res.Message);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }

        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            // Each column pairs a localized header with a column name of DataTable; the order they
            // are added in is the column order of the exported sheet.
            List<global::Export.ExcelGridTextColumn> columns = new List<global::Export.ExcelGridTextColumn>();
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.NumberOfdaysOfStagnation"), "DAYS"));
            // STATUS is the only column passed through a converter, turning the stored value into
            // display text via ResourceUtils.Status with the "Order" group.
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.State"), "STATUS", new global::Export.ExcelGridConverter(value => ResourceUtils.Status("Order", value))));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.BusinessDate"), "CREATE_DATE"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESS_NAME"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.ServiceProvider"), "PROVIDER_NAME"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Client"), "CLIENT_NAME"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.LastUpdateTime"), "TIME"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.LastUpdatedLocation"), "LOCATION"));
            columns.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.LatestTrackInformation"), "LOCAL_INFO"));
            // The whole DataTable is exported, whether rows are checked or not.
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.OrderTrack"));
        }

        /// <summary>
        /// 批量追踪
        /// </summary>
        public void BulkAdd()
        {
            // Stays empty when nothing is loaded or nothing is checked, so the bulk window then
            // opens with no numbers filled in.
            string waybillNums = "";
            if (DataTable != null)
            {

                List<string> WaybillNumList = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["WAYBILL_NUM"].ToString()).ToList();
                //判断当前是否选中
                if (WaybillNumList.Count > 0)
                {

                    foreach (string id in WaybillNumList)
                    {
                        // For selected A1 and A2 this builds "A1\r\nA2\r\n", one number per line
                        // in the same separator Query splits on.
                        waybillNums += id + "\r\n";
                    }

                }
            }

            BulkAddTrackWindow BulkAddTrackWindow = new BulkAddTrackWindow();
            (BulkAddTrackWindow.DataContext as ViewModels.CS.BulkAddTrackViewModel).WaybillNum = waybillNums;
            // Only a dialog result of true triggers a fresh Query; cancel or close leaves the grid
            // as it was.
            bool? result = BulkAddTrackWindow.ShowDialog();
            if (result == true)
            {
                Query();
            }
        }

        /// <summary>
        /// 轨迹模糊查询
        /// </summary>
        public void SelectTrack()
        {
            try
            {
                // An empty box restores the full track table; the loop below then runs zero times,
                // so the drop-down state is left alone.
                if (string.IsNullOrEmpty(TrackName.ToString()))
                {
                    //判断数据为空 给dataTrack赋值
                    DataTrack = SaveTrack;
                }
                // The loop runs once per character and each pass rebuilds DataTrack from scratch,
                // so only the last character decides which column is searched; for "ab中" the last
                // pass searches name, for "中ab" it searches code.
                char[] CH = TrackName.ToCharArray();
                for (int i = 0; i < CH.Length; i++)
                {
                    // Clone copies the columns of SaveTrack without its rows, giving an empty
                    // table of the same shape to add the matches to.
                    DataTrack = SaveTrack.Clone();
                    // 0x4E00 to 0x9FBB lies inside the CJK Unified Ideographs block, so a Chinese
                    // character routes the search to the name column.
                    if (CH[i] >= 0x4E00 && CH[i] <= 0x9FBB)
                    {
                        // 是汉字，模糊检索Name
                        DataRow[] rows = SaveTrack.Select(string.Format("name like '%{0}%'", TrackName.Replace("'", "''")));
                        if (rows != null)
                        {
                            foreach (DataRow row in rows)
                            {
                                DataTrack.Rows.Add(row.ItemArray);
                            }
                        }
                    }
                    else
                    {
                        // 否则查询code字段
                        DataRow[] rows = SaveTrack.Select(string.Format("code like '%{0}%'", TrackName.ToUpper().ToString().Replace("'", "''")));
                        if (rows != null)
                        {
                            foreach (DataRow row in rows)
                            {
                                DataTrack.Rows.Add(row.ItemArray);

                            }
                        }
                    }
                    // 打开下拉框
                    this.IsDropDownOpenTrack = true;
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 模糊查询 目的地
        /// </summary>
        private void SelectDes()
        {
            try
            {
                // Same pattern as SelectTrack but on a List: an empty box restores the full list
                // and the loop below then does nothing.
                if (string.IsNullOrEmpty(Des.ToString()))
                {
                    DesList = SaveDes;
                }
                char[] CH = Des.ToCharArray();
                for (int i = 0; i < CH.Length; i++)
                {
                    // Each pass overwrites DesList, so as in SelectTrack the last character of Des
                    // decides between a name and a code search.
                    if (CH[i] >= 0x4E00 && CH[i] <= 0x9FBB)
                    {
                        // 是汉字，模糊检索Name
                        DesList = SaveDes.Where(p => p.Name.Contains(Des)).ToList();
                    }
                    else
                    {
                        // 否则查询code字段
                        DesList = SaveDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();
                    }
                    // 打开下拉框
                    this.IsDropDownOpen = true;
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 订单信息
        /// </summary>
        public void OrderInfo()
        {
            // Defaults passed on only when Row is null, which instead shows the prompt below.
            string waybillNum = "";
            int? id = null;
            int? clientId = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                clientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                // A database null in WAYBILL_NUM arrives as DBNull, whose ToString gives an empty
                // string, so the editor receives "" either way.
                waybillNum = Row["WAYBILL_NUM"] == null ? "" : Row["WAYBILL_NUM"].ToString();
                OrderEditingWindow OrderEditingWindow = new OrderEditingWindow();
                (OrderEditingWindow.DataContext as OrderEditingViewModel).Id = id;
                (OrderEditingWindow.DataContext as OrderEditingViewModel).Num = waybillNum;
                (OrderEditingWindow.DataContext as OrderEditingViewModel).ClientId = clientId;
                // A true dialog result means the order may have changed, so the grid is queried
                // again.
                bool? result = OrderEditingWindow.ShowDialog();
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
        /// 客户
        /// </summary>
        public void Client()
        {
            // Only a true dialog result copies the picked client; cancelling keeps the previous
            // ClientId and ClientName.
            ClientSelectWindow ClientSelectWindow = new ClientSelectWindow();
            bool? result = ClientSelectWindow.ShowDialog();
            if (result == true)
            {
                ClientId = ClientSelectWindow.ClientId;
                ClientName = ClientSelectWindow.ClientName;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Every ? placeholder appended to whereClause is matched by one value appended to
            // parameters at the same moment, so the parameter list stays in placeholder order; any
            // new filter has to add both together.
            try
            {
                List<object> parameters = new List<object>();
                string whereClause = "";
                // Each filter is appended only when its input is set, so empty inputs simply drop
                // out of the WHERE clause.
                if (ServiceProviderId != null)
                {
                    parameters.Add(ServiceProviderId);
                    whereClause += " and b.service_provider_id = ?";
                }
                if (!string.IsNullOrEmpty(ExpressModelCode))
                {
                    parameters.Add(ExpressModelCode);
                    whereClause += " and o.express_model_code = ?";
                }
                if (!string.IsNullOrEmpty(ClientName))
                {
                    parameters.Add(ClientName);
                    // The client name is joined with % on both sides inside the SQL, giving a
                    // substring match without putting the text itself into the statement.
                    whereClause += "and c.name like '%'||?||'%'";
                }
                // Mode 2 matches a number against either the waybill or the transfer column.
                if (NumberType == 2)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string number = "";
                        List<object> numberParameters = new List<object>();
                        // The text is split on the literal "\r\n"; lines separated only by "\n"
                        // stay together as one item.
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (string item in numbers)
                        {
                            //数据处理 
                            string n = item.ToString().Trim();
                            // WaybillNumberRule.ReturnNo may map the typed number to another form;
                            // a null or empty result keeps the trimmed input.
                            string returnN = WaybillNumberRule.ReturnNo(n);
                            if (!string.IsNullOrEmpty(returnN))
                            {
                                n = returnN;
                            }
                            numberParameters.Add(n);
                            number += "?,";
                        }
                        // Removes the trailing comma, so three lines give "?,?,?".
                        number = number.Substring(0, number.LastIndexOf(","));
                        // The same values are added twice because the placeholder list appears
                        // twice below, once for waybill_num and once for transfer_num; with lines
                        // A1 and B2 the parameters become A1, B2, A1, B2.
                        parameters.AddRange(numberParameters);
                        parameters.AddRange(numberParameters);
                        whereClause += string.Format("and (o .waybill_num in ({0}) or o.transfer_num in ({1}))", number, number);
                    }
                }
                else if (NumberType == 0)
                {

                    // Mode 0 matches the numbers against o.waybill_num only.
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string number = "";
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (string item in numbers)
                        {
                            //数据处理 
                            string n = item.ToString().Trim();
                            string returnN = WaybillNumberRule.ReturnNo(n);
                            if (!string.IsNullOrEmpty(returnN))
                            {
                                n = returnN;
                            }

                            parameters.Add(n);
                            number += "?,";
                        }

                        number = number.Substring(0, number.LastIndexOf(","));
                        whereClause += string.Format("and o .waybill_num in ({0})", number);
                    }
                }
                else if (NumberType == 1)
                {

                    // Mode 1 matches the numbers against o.transfer_num only.
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string number = "";
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (string item in numbers)
                        {
                            //数据处理 
                            string n = item.ToString().Trim();
                            string returnN = WaybillNumberRule.ReturnNo(n);
                            if (!string.IsNullOrEmpty(returnN))
                            {
                                n = returnN;
                            }
                            parameters.Add(n);
                            number += "?,";
                        }
                        number = number.Substring(0, number.LastIndexOf(","));
                        whereClause += string.Format("and o.transfer_num in ({0})", number);
                    }
                }
                // The DateType text chooses the column: CREATE_DATE, OUT_DATE or SIGN_DATE; any
                // other text adds no date filter.
                if (!string.IsNullOrEmpty(DateType))
                {
                    switch (DateType)
                    {
                        case "业务日期":
                            if (this.StartTime != null)
                            {
                                // The date is formatted as year-month-day whatever the current
                                // culture, for to_date with 'yyyy-MM-dd'.
                                string startTime = this.StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(startTime);
                                // trunc drops the time part of the stored date, so an end date of
                                // 2024-05-03 still includes orders created late on that day.
                                whereClause += " and trunc(o .CREATE_DATE)>=to_date(?,'yyyy-MM-dd')";
                            }

                            if (this.EndTime != null)
                            {
                                string endTime = this.EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(endTime);
                                whereClause += " and trunc(o .CREATE_DATE)<=to_date(?,'yyyy-MM-dd')";
                            }

                            break;
                        case "出入日期":
                            if (this.StartTime != null)
                            {
                                string startTime = this.StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(startTime);
                                whereClause += " and trunc(o .OUT_DATE)>=to_date(?,'yyyy-MM-dd')";
                            }

                            if (this.EndTime != null)
                            {
                                string endTime = this.EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(endTime);
                                whereClause += " and trunc(o .OUT_DATE)<=to_date(?,'yyyy-MM-dd')";
                            }

                            break;
                        case "签收日期":
                            if (this.StartTime != null)
                            {
                                string startTime = this.StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(startTime);
                                whereClause += " and trunc(o .SIGN_DATE)>=to_date(?,'yyyy-MM-dd')";
                            }

                            if (this.EndTime != null)
                            {
                                string endTime = this.EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                parameters.Add(endTime);
                                whereClause += " and trunc(o .SIGN_DATE)<=to_date(?,'yyyy-MM-dd')";
                            }

                            break;
                        default:
                            break;
                    }
                }
                // Destination must match exactly here, unlike the contains match used to fill the
                // drop-down.
                if (!string.IsNullOrEmpty(Des))
                {
                    parameters.Add(Des);
                    whereClause += " and o.des = ?";
                }
                // The localized Lang.None text is treated like an empty box, so choosing it adds
                // no filter on the latest track text.
                if (!string.IsNullOrEmpty(TrackName) && TrackName != Language.Get("Lang.None"))
                {
                    parameters.Add(TrackName);
                    whereClause += " and a.local_info = ?";
                }
                if (DataStatus != null)
                {
                    // Only checked status entries count; with none checked the status filter is
                    // left out and all statuses are returned.
                    List<int?> status = DataStatus.Where(i => i.IsSelected).Select(i => i.Value).ToList();
                    if (status.Count > 0)
                    {
                        string sqlStatus = "";
                        foreach (int? item in status)
                        {
                            parameters.Add(item);
                            sqlStatus += ",?";
                        }
                        // The loop builds ",?,?" and Substring(1) drops the leading comma, giving
                        // "?,?".
                        whereClause += string.Format("and o.status in ({0}) ", sqlStatus.Substring(1));
                    }
                }

                // The inner query joins each order to its latest tracking item (row_number by time
                // descending, rn = 1), to its tracking log, user organization, express model,
                // client, main waybill item and service provider; days is 0 for status 30, 50 or
                // 60 and otherwise the whole days since that latest item, rounded up; the outer
                // query keeps at most 5000 rows, the highest order IDs first.
                string sql = string.Format(@"
                                              select *
                                              from (select decode(o.status,30,0,50,0,60,0,ceil(sysdate - a.time)) days,
                                                           o.status,
                                                           o.id,
                                                           o.client_id,
                                                           o.waybill_num,
                                                           o.transfer_num,
                                                           o.create_date,
                                                           o.create_user,
                                                           s.name site_name,
                                                           m.name express_name,
                                                           i.mwb_id,
                                                           b. name provider_name,
                                                           o.des,
                                                           c. name client_name,
                                                           a.time,
                                                           a.location,
                                                           a.info,
                                                           a.local_info,
                                                            lo.request_time,
                                                            lo.status request_status
                                                       from t_order o
                                                       left join t_tracking_log lo
                                                         on o.waybill_num =
                                                            lo.waybill_num
                                                    left join(select o.name, t.account
                                                        from t_user t
                                                        left join t_organization o
                                                        on t.organization_id = o.id
                                                    )s on o.create_user=s.account
                                                      left join t_express_model m
                                                        on o.express_model_code = m.code
                                                      left join t_client c
                                                        on o.client_id = c. id
                                                      left join t_main_waybill_item i
                                                        on o.waybill_num = i.waybill_num
                                                        or o.transfer_num = i.transfer_num
                                                      left join (select p . name, p.id service_provider_id, t . id
                                                                  from t_service_type t, t_service_provider p
                                                                 where t.service_provider_id = p . id) b
                                                        on o.service_type_id = b. id
                                                      left join (select ot. id,
                                                                       ot.order_id,
                                                                       ot.time,
                                                                       ot.location,
                                                                       ot.local_info,
                                                                       ot.info,
                                                                       row_number() over(partition by ot.order_id order by ot.time desc) rn
                                                                  from t_tracking_item ot) a
                                                        on o. id = a.order_id
                                                       and a.rn = 1
                                                     where 1 = 1 {0}
                                                     order by o.id desc)
                                             where rownum <= 5000
 ", whereClause);
                // string.Format of a non-empty template never returns an empty string, so this
                // branch always runs.
                if (!string.IsNullOrEmpty(sql))
                {
                    // The query runs off the UI thread; the completion handler sets the results as
                    // the new DataTable.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // Set inside the worker, before the request, so the loading indicator
                            // is on while the query runs.
                            IsLoading = true;
                            // DataColumnUtils.IsSelectedDefaultFalse is handed to the query call
                            // together with the SQL and its ordered parameters.
                            DataTable dataTable = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dataTable;
                        }
                        catch (Exception err)
                        {
                            // On failure e.Result is never set, so the completion handler assigns
                            // null to DataTable and the grid ends up empty.
                            MessageBox.Show(err.Message);
                        }

                    };
                    backgroundWorker.RunWorkerCompleted += (sender, e) =>
                    {
                        // Replacing the whole table raises DataTable's change notice, which
                        // rebinds the grid to the new rows.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // The old rows are cleared before the worker starts, so the grid does not show
                    // stale results while the query runs.
                    DataTable?.Clear();
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }
        public void Add()
        {
            try
            {

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        public void Delete()
        {
            try
            {
                // The order IDs of the selected rows are posted as an array of {"id": n} objects,
                // and a successful reply triggers a fresh query. Nothing is sent until the user
                // confirms with OK.
                List<string> priceItemId = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                // With no checked rows the user is only prompted and no request is made.
                if (priceItemId.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.PriceList"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Each ID is parsed to long and wrapped in an anonymous object, so IDs 7
                        // and 9 serialize as [{"id":7},{"id":9}]; a non-numeric ID throws and is
                        // shown by the catch below.
                        var data = priceItemId.Select(i => new { id = long.Parse(i) });
                        string postData = JsonConvert.SerializeObject(data);
                        // 发请求
                        Result<int?> res = DataRequest.Post<int?>("/order/delete", postData, 60000, true);
                        // Any status other than "success" shows the failure text followed by the
                        // server message, and the grid is not refreshed.
                        if (res.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            //保存成功后重新查询
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + res.Message);
                        }

                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }

        /// <summary>
        /// Opens the tracking window for the selected row's ID; the grid is not queried again after
        /// it closes.
        /// </summary>
        public void Track()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                OrderTrackingWindow OrderTrackingWindow = new OrderTrackingWindow();
                (OrderTrackingWindow.DataContext as OrderTrackingViewModel).Id = id;
                OrderTrackingWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
    }
}
