/*
 * A WPF view model for an order management screen. It turns its bound filter properties into a
 * parameterized order query and runs it on a background worker. The result fills DataTable, and
 * the row count, fee sum and weight sum are kept in step with that table. Most commands act only
 * on rows whose IsSelected column parses to true: Excel export, server-side delete followed by a
 * re-query, local remove or keep, and batch edit or fee dialogs. Editing one row opens a dialog
 * and then reloads just that row. DataTable is the shared state, and most commands show a message
 * and stop when it is null or nothing is selected.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Derives from Prism's NotificationObject so each setter below can call RaisePropertyChanged,
    /// which is how the view's bindings see new values.
    /// </summary>
    public class OrderManagementViewModel : NotificationObject
    {
        #region property comand
        /// <summary>
        /// Each command is wired in the constructor to the method of the matching name. None is
        /// given a CanExecute delegate, so the view can always invoke them, and each method does
        /// its own empty-selection checks.
        /// </summary>
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand UpdateBatchCommand { get; private set; }
        public DelegateCommand CalcPriceCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand RemoveSelectedItemCommand { get; private set; }
        public DelegateCommand KeepSelectedItemCommand { get; private set; }
        /// <summary>
        /// The count and the two sums are recomputed whenever DataTable's row set is replaced or
        /// trimmed: when Query completes, in RemoveSelectedItem and in KeepSelectedItem.
        /// </summary>
        private int _totalCount = 0;
        public int TotalCount { get { return _totalCount; } set { _totalCount = value; RaisePropertyChanged("TotalCount"); } }

        /// <summary>
        /// Held as a string because it stores DataTable.Compute's result through ToString. When the
        /// table has no rows, the sum is DBNull and shows as blank rather than 0.
        /// </summary>
        private string _totalFee = "0";
        public string TotalFee { get { return _totalFee; } set { _totalFee = value; RaisePropertyChanged("TotalFee"); } }

        private string _totalWeight = "0";
        public string TotalWeight { get { return _totalWeight; } set { _totalWeight = value; RaisePropertyChanged("TotalWeight"); } }

        /// <summary>
        /// Query adds the out_site filter unless this equals the localized Lang.None text.
        /// </summary>
        private string _outSite;
        public string OutSite { get { return _outSite; } set { _outSite = value; RaisePropertyChanged("OutSite"); } }

        /// <summary>
        /// Query adds the check_in_site filter unless this equals the localized Lang.None text.
        /// </summary>
        private string _inSite;
        public string InSite { get { return _inSite; } set { _inSite = value; RaisePropertyChanged("InSite"); } }

        /// <summary>
        /// Set once in the constructor from the W_Order permission.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM { get { return _isDisplayM; } set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); } }

        private string _orderAuth;
        /// <summary>
        /// String form of a Visibility name, "Visible" or "Collapsed", derived from IsDisplayM in
        /// the constructor.
        /// </summary>
        public string OrderAuth { get { return _orderAuth; } set { _orderAuth = value; RaisePropertyChanged("OrderAuth"); } }
        /// <summary>
        /// Set to true inside the worker's DoWork and back to false in RunWorkerCompleted, so it is
        /// true while a Query is running.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading { get { return _isLoading; } set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }

        /// <summary>
        /// Unfiltered destination list. SelectDes filters from it and restores it when the typed
        /// text is empty.
        /// </summary>
        private List<Destination> _saveDes;
        public List<Destination> SaveDes { get { return _saveDes; } set { _saveDes = value; RaisePropertyChanged("SaveDes"); } }

        /// <summary>
        /// The destination list the view shows. SelectDes overwrites it with a filtered subset of
        /// SaveDes.
        /// </summary>
        private List<Destination> _desList;
        public List<Destination> DesList { get { return _desList; } set { _desList = value; RaisePropertyChanged("DesList"); } }

        /// <summary>
        /// SelectDes sets this to true after filtering so the matches appear. This class never sets
        /// it back to false.
        /// </summary>
        private bool _isDropDownOpen = false;
        public bool IsDropDownOpen { get { return _isDropDownOpen; } set { _isDropDownOpen = value; RaisePropertyChanged("IsDropDownOpen"); } }
        /// <summary>
        /// Grid data for the screen. Every selection-based command reads each row's IsSelected
        /// column with bool.Parse on its string form, so the column must hold a value that parses
        /// as true or false.
        /// </summary>
        private DataTable _dataTable;
        public DataTable DataTable { get { return _dataTable; } set { _dataTable = value; RaisePropertyChanged("DataTable"); } }

        /// <summary>
        /// The current grid row. Update reads its ID and CLIENT_ID columns.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row { get { return _row; } set { _row = value; RaisePropertyChanged("Row"); } }

        private int _selectedRows;
        public int SelectedRows { get { return _selectedRows; } set { _selectedRows = value; RaisePropertyChanged("SelectedRows"); } }

        /// <summary>
        /// Defaults to one of the three case labels in Query's date switch, so by default the date
        /// range applies to CREATE_DATE.
        /// </summary>
        public string _dateType = "业务日期";
        public int? _serviceProviderId;
        /// <summary>
        /// When set, Query filters on ss.service_provider_id, which is reached through the order's
        /// service type.
        /// </summary>
        public int? ServiceProviderId { get { return _serviceProviderId; } set { _serviceProviderId = value; RaisePropertyChanged("ServiceProviderId"); } }

        public string _expressModelCode;
        /// <summary>
        /// When non-empty, Query matches t.express_model_code exactly.
        /// </summary>
        public string ExpressModelCode { get { return _expressModelCode; } set { _expressModelCode = value; RaisePropertyChanged("ExpressModelCode"); } }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string _clientName;
        /// <summary>
        /// Query matches this as a substring of the client name through like '%'||?||'%'. The
        /// Client method sets it together with ClientId.
        /// </summary>
        public string ClientName { get { return _clientName; } set { _clientName = value; RaisePropertyChanged("ClientName"); } }
        public int? _clientId;
        public int? ClientId { get { return _clientId; } set { _clientId = value; RaisePropertyChanged("ClientId"); } }

        /// <summary>
        /// 单号类型
        /// </summary>
        private int _numberType;
        /// <summary>
        /// Chooses what the lines in Number are matched against in Query: 0 for waybill_num, 1 for
        /// transfer_num, 2 for either of those two, 3 for refer_num. Any other value ignores
        /// Number.
        /// </summary>
        public int NumberType { get { return _numberType; } set { _numberType = value; RaisePropertyChanged("NumberType"); } }
        public string _number;
        /// <summary>
        /// Multi-line input for Query. Lines are split on CRLF only, and each line becomes one
        /// value.
        /// </summary>
        public string Number { get { return _number; } set { _number = value; RaisePropertyChanged("Number"); } }
        public string DateType { get { return _dateType; } set { _dateType = value; RaisePropertyChanged("DateType"); } }
        public DateTime? _startTime;
        /// <summary>
        /// Inclusive lower bound. Query compares it with trunc of the chosen date column, so only
        /// the calendar day counts.
        /// </summary>
        public DateTime? StartTime { get { return _startTime; } set { _startTime = value; RaisePropertyChanged("StartTime"); } }
        public DateTime? _endTime;
        /// <summary>
        /// Inclusive upper bound, compared by day. An order created at any time on the end day
        /// still matches.
        /// </summary>
        public DateTime? EndTime { get { return _endTime; } set { _endTime = value; RaisePropertyChanged("EndTime"); } }
        public string _des = "";
        /// <summary>
        /// Two uses: the text typed into the destination box, which SelectDes filters on, and an
        /// exact-match t.des filter in Query.
        /// </summary>
        public string Des { get { return _des; } set { _des = value; RaisePropertyChanged("Des"); } }
        public int? _status;
        /// <summary>
        /// When set, Query matches t.status exactly.
        /// </summary>
        public int? Status { get { return _status; } set { _status = value; RaisePropertyChanged("Status"); } }

        private System.Windows.Visibility _isReadOnly;
        public System.Windows.Visibility IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; RaisePropertyChanged("IsReadOnly"); } }
        #endregion
        /// <summary>
        /// Sets permission-driven display flags, loads the destination lists, then creates the
        /// commands. None of it depends on the others, so the order is free.
        /// </summary>
        public OrderManagementViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_Order");
            if (IsDisplayM)
            {
                OrderAuth = "Visible";

            }
            else
            {
                OrderAuth = "Collapsed";
            }
            // Two separate provider calls fill the master list and the displayed list.
            SaveDes = (new DynamicDataProvider()).Destination;
            DesList = (new DynamicDataProvider()).Destination;
            SelectDesCommand = new DelegateCommand(SelectDes);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand(Update);
            UpdateBatchCommand = new DelegateCommand(UpdateBatch);
            CalcPriceCommand = new DelegateCommand(CalcPrice);
            ClientCommand = new DelegateCommand(Client);
            ExportCommand = new DelegateCommand(Export);
            RemoveSelectedItemCommand = new DelegateCommand(RemoveSelectedItem);
            KeepSelectedItemCommand = new DelegateCommand(KeepSelectedItem);
        }

        /// <summary>
        /// Filters the destination drop-down as the user types. Each loop pass overwrites DesList,
        /// so the last character of Des decides which filter stands. For example, "上海" ends in a
        /// CJK ideograph, so it matches on Name. "ab" ends in a Latin letter, so it matches Code
        /// against "AB".
        /// </summary>
        private void SelectDes()
        {
            try
            {


                // Des starts as "". A null value would throw inside the try and be shown as a
                // message box.
                if (string.IsNullOrEmpty(Des.ToString()))
                {
                    // Empty text restores the full list. The loop then runs zero times, so the
                    // drop-down is not opened.
                    DesList = SaveDes;
                }

                char[] s = Des.ToCharArray();
                for (int i = 0; i < s.Length; i++)
                {
                    // 0x4E00–0x9FBB lies within the CJK Unified Ideographs block, so Chinese input
                    // is treated as a name search.
                    if ((int)s[i] >= 0x4E00 && (int)s[i] <= 0x9FBB)
                    {
                        DesList = SaveDes.Where(p => p.Name.Contains(Des)).ToList();
                    }
                    else
                    {
                        // Entries without a Code are skipped. The typed text is upper-cased and
                        // trimmed, and Contains is ordinal, so a match needs stored codes in upper
                        // case.
                        DesList = SaveDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();

                    }
                    // Opens the drop-down on every pass for any non-empty text, whether or not
                    // anything matched.
                    IsDropDownOpen = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the client picker modally. Only a true dialog result copies its id and name, so
        /// cancelling keeps the earlier client.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow window = new ClientSelectWindow();
            var result = window.ShowDialog();
            if (result == true)
            {
                ClientId = window.ClientId;
                ClientName = window.ClientName;
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void Export()
        {
            // Builds an id list from the selected rows. For example, IDs 5 and 9 give "5,9,",
            // which is trimmed at the last comma to "5,9" and becomes " and  o.id in(5,9)".
            string strId = "";
            #region 选择
            // The null-conditional yields null when no query has filled DataTable, which then
            // falls into the "select first" message.
            var ie = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()));
            #endregion

            if (ie != null && ie.Count() > 0)
            {
                foreach (var d in ie)
                {
                    // Rows with an empty ID add nothing to the list.
                    if (!string.IsNullOrEmpty(d["ID"].ToString()))
                    {
                        strId += string.Format("{0},", d["ID"]);
                    }
                }
                strId = strId.Substring(0, strId.LastIndexOf(","));
                strId = string.Format(" and  o.id in({0})", strId);
            }
            else
            {
                MessageBox.Show("请先选择要导出的数据");
                return;
            }

            // Export query. Left joins add the pre-order entry, client, channel, cargo lines and
            // main waybill. The tracking subquery ranks each order's tracking items newest first
            // with row_number, and rn = 1 keeps only the latest. An order with several matching
            // cargo rows appears once per row. "where 1 = 1{0}" lets the id fragment be appended
            // with its leading " and".
            var sql = string.Format(@"SELECT o.CHECK_IN_SITE   操作站点  ,
c.name  客户账号  ,
o.create_user   操作人 ,
pre.create_date   录单时间  ,
o.create_date   业务日期  ,
c.name  客户名称  ,
em.name 渠道 ,
c.SERVICE_USER_NAME   客服  ,
c.manager_name  经办人 ,
o.WAYBILL_NUM 内部单号  ,
o.TRANSFER_NUM  转单号码  ,
o.REFER_NUM   参考号 ,
o.INSURANCE_FEE 保险费 ,
o.SCALE_WEIGHT  称重  ,
o.VOLUMETRIC_WEIGHT 泡重  ,
o.WEIGHT  重量  ,
o.TOTAL_AMOUNT  折扣价 ,
decode(o.CARGO_TYPE, 1, '包裹', 0, '文件', 3, '防水袋')  快递类别  ,
o.RECEIVER_NAME 收件人 ,
o.RECEIVER_ADDR 收件地址  ,
o.RECEIVER_SMS  收件短信  ,
o.RECEIVER_PHONE  收件电话  ,
o.RECEIVER_COUNTRY  收件国家  ,
o.RECEIVER_PROVINCE 收件省州  ,
o.RECEIVER_CITY 收件城市  ,
decode(o.status,10,'未发送',11,'已发送',20,'转运中',21,'投递中',22,'到达待取',30,'签收',41,'转运异常',42,'清关异常',43,'投递异常',44,'操作异常',45,'包裹异常',50,'退件',60,'销毁')  状态  ,
pregoods.ALIAS  物品别名  ,
 pregoods.ATTRIBUTE 物品描述  ,
o.RECEIVER_POSTCODE 收件邮编  ,
pregoods.QUANTITY 物品数量  ,
o.PIECES  件数  ,
pregoods.DECLARE_VALUE  物品单价  ,
mainbill.MWB_NUM  总单号 ,
o.MEMO1 备注  ,
o.MEMO2 备用二 ,
o.MEMO3 备用三 ,
o.MEMO4 备用四 ,
o.MEMO5 备用五 ,
pregoods.HS_CODE  海关HS编码  

  FROM t_order o
  left join t_order_pre pre
    on o.id = pre.order_id
  left join t_client c
    on o.client_id = c.id
  left join t_express_model em
    on o.express_model_code = em.code
  left join t_service_type st
    on o.SERVICE_TYPE_ID = st.id
  left join T_ORDER_PRE_CARGO pregoods
    on pre.id = pregoods.order_pre_id
  left join T_MAIN_WAYBILL_ITEM mainitem
    on o.waybill_num = mainitem.waybill_num
  left join T_MAIN_WAYBILL mainbill
    on mainitem.mwb_id = mainbill.id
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
 where 1 = 1{0}", strId);

            // Runs a fresh query separate from the grid, so the export holds the joined columns,
            // not just what the grid shows.
            var table = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue);

            // Header and field name are both the SQL alias, so each entry must match an alias in
            // the SELECT exactly. This list sets the sheet's column order, which differs from the
            // SELECT order; for example, 渠道 comes after 客服 and 经办人 here.
            List<global::Export.ExcelGridTextColumn> cols = new List<global::Export.ExcelGridTextColumn>();
            cols.Add(new global::Export.ExcelGridTextColumn("操作站点", "操作站点"));
            cols.Add(new global::Export.ExcelGridTextColumn("客户账号", "客户账号"));
            cols.Add(new global::Export.ExcelGridTextColumn("操作人", "操作人"));
            cols.Add(new global::Export.ExcelGridTextColumn("录单时间", "录单时间"));
            cols.Add(new global::Export.ExcelGridTextColumn("业务日期", "业务日期"));
            cols.Add(new global::Export.ExcelGridTextColumn("客户名称", "客户名称"));
            cols.Add(new global::Export.ExcelGridTextColumn("客服", "客服"));
            cols.Add(new global::Export.ExcelGridTextColumn("经办人", "经办人"));
            cols.Add(new global::Export.ExcelGridTextColumn("渠道", "渠道"));
            cols.Add(new global::Export.ExcelGridTextColumn("内部单号", "内部单号"));
            cols.Add(new global::Export.ExcelGridTextColumn("转单号码", "转单号码"));
            cols.Add(new global::Export.ExcelGridTextColumn("参考号", "参考号"));
            cols.Add(new global::Export.ExcelGridTextColumn("保险费", "保险费"));
            cols.Add(new global::Export.ExcelGridTextColumn("称重", "称重"));
            cols.Add(new global::Export.ExcelGridTextColumn("泡重", "泡重"));
            cols.Add(new global::Export.ExcelGridTextColumn("重量", "重量"));
            cols.Add(new global::Export.ExcelGridTextColumn("折扣价", "折扣价"));
            cols.Add(new global::Export.ExcelGridTextColumn("快递类别", "快递类别"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件人", "收件人"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件地址", "收件地址"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件短信", "收件短信"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件电话", "收件电话"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件国家", "收件国家"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件省州", "收件省州"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件城市", "收件城市"));
            cols.Add(new global::Export.ExcelGridTextColumn("状态", "状态"));
            cols.Add(new global::Export.ExcelGridTextColumn("物品别名", "物品别名"));
            cols.Add(new global::Export.ExcelGridTextColumn("物品描述", "物品描述"));
            cols.Add(new global::Export.ExcelGridTextColumn("收件邮编", "收件邮编"));
            cols.Add(new global::Export.ExcelGridTextColumn("物品数量", "物品数量"));
            cols.Add(new global::Export.ExcelGridTextColumn("件数", "件数"));
            cols.Add(new global::Export.ExcelGridTextColumn("物品单价", "物品单价"));
            cols.Add(new global::Export.ExcelGridTextColumn("总单号", "总单号"));
            cols.Add(new global::Export.ExcelGridTextColumn("备注", "备注"));
            cols.Add(new global::Export.ExcelGridTextColumn("备用二", "备用二"));
            cols.Add(new global::Export.ExcelGridTextColumn("备用三", "备用三"));
            cols.Add(new global::Export.ExcelGridTextColumn("备用四", "备用四"));
            cols.Add(new global::Export.ExcelGridTextColumn("备用五", "备用五"));
            cols.Add(new global::Export.ExcelGridTextColumn("海关HS编码", "海关HS编码"));

            // The sheet title comes from the localized Lang.Order text.
            ExportUtils.ToExcel(table, cols, Language.Get("Lang.Order"));
        }

        /// <summary>
        /// 移除选中行
        /// </summary>
        public void RemoveSelectedItem()
        {
            try
            {
                // Nothing has been queried yet, so there is nothing to remove.
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // The selected rows are copied into a list first because removing rows from the
                // table while enumerating it directly would throw.
                List<DataRow> removeRows = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                foreach (var row in removeRows)
                {
                    DataTable.Rows.Remove(row);
                }
                // Totals are recomputed over the remaining rows. The filter "true" makes Compute
                // sum every row.
                TotalCount = DataTable.Rows.Count;
                TotalFee = DataTable.Compute("sum(total_amount)", "true").ToString();
                TotalWeight = DataTable.Compute("sum(scale_weight)", "true").ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 保留选中行
        /// </summary>
        public void KeepSelectedItem()
        {
            try
            {
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // Despite its name, this list holds the rows to keep.
                List<DataRow> removeRows = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                DataTable tables = new DataTable();
                // Clone copies only the schema, giving an empty table with the same columns,
                // including IsSelected.
                tables = DataTable.Clone();
                foreach (var row in removeRows)
                {
                    // ItemArray copies the values into a new row of the cloned table, so the kept
                    // rows are detached from the old table.
                    tables.Rows.Add(row.ItemArray);
                }
                // Replacing the property, rather than deleting rows in place, raises DataTable's
                // change notification so the grid rebinds to the smaller table.
                DataTable = tables;
                TotalCount = DataTable.Rows.Count;
                TotalFee = DataTable.Compute("sum(total_amount)", "true").ToString();
                TotalWeight = DataTable.Compute("sum(scale_weight)", "true").ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {

                // The WHERE fragments use positional ? placeholders. Each parameterlist.Add must
                // happen in the same order as its fragment is appended, or values bind to the
                // wrong columns.
                string where = "";
                List<object> parameterlist = new List<object>();
                if (InSite != Language.Get("Lang.None"))
                {
                    where += string.Format("and t.check_in_site =? ");
                    parameterlist.Add(InSite);
                }
                if (OutSite != Language.Get("Lang.None"))
                {
                    where += string.Format("and s.out_site = ? ");
                    parameterlist.Add(OutSite);
                }
                if (ServiceProviderId != null)
                {
                    where += string.Format("and ss.service_provider_id= ? ");
                    parameterlist.Add(ServiceProviderId);
                }
                if (!string.IsNullOrEmpty(ExpressModelCode))
                {
                    where += string.Format("and t.express_model_code= ? ");
                    parameterlist.Add(ExpressModelCode);
                }
                if (!string.IsNullOrEmpty(ClientName))
                {
                    where += string.Format("and c. name like '%'||?||'%'");
                    parameterlist.Add(ClientName);
                }
                // Number lines become an IN list. For example, "A1\r\nB2" yields two trimmed
                // entries. Each entry is replaced by WaybillNumberRule.ReturnNo's result when that
                // result is non-empty. The placeholders become "?,?", giving "(t .waybill_num in
                // (?,?) or t.transfer_num in (?,?))".
                if (NumberType == 2)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string parameter = "";
                        List<object> numberParams = new List<object>();
                        // A blank line still yields an entry, which becomes an empty-string
                        // parameter.
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var contents in numbers)
                        {
                            var params1 = contents.ToString().Trim();
                            var params2 = WaybillNumberRule.ReturnNo(params1);
                            if (!string.IsNullOrEmpty(params2))
                            {
                                params1 = params2;
                            }
                            parameter += "?,";
                            numberParams.Add(params1);
                        }
                        parameter = parameter.Substring(0, parameter.LastIndexOf(","));
                        where += string.Format("and (t .waybill_num in ({0}) or t.transfer_num in ({1}))", parameter, parameter);
                        // The values are added twice because the placeholder list appears twice in
                        // this fragment, once for waybill_num and once for transfer_num.
                        parameterlist.AddRange(numberParams);
                        parameterlist.AddRange(numberParams);
                    }
                }
                else if (NumberType == 0)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string parameter = "";
                        List<object> numberParams = new List<object>();
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var contents in numbers)
                        {
                            var params1 = contents.ToString().Trim();
                            var params2 = WaybillNumberRule.ReturnNo(params1);
                            if (!string.IsNullOrEmpty(params2))
                            {
                                params1 = params2;
                            }
                            parameter += "?,";
                            numberParams.Add(params1);
                        }
                        parameter = parameter.Substring(0, parameter.LastIndexOf(","));
                        where += string.Format("and t .waybill_num in ({0})", parameter);
                        parameterlist.AddRange(numberParams);
                    }
                }
                else if (NumberType == 1)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string parameter = "";
                        List<object> numberParams = new List<object>();
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var contents in numbers)
                        {
                            var params1 = contents.ToString().Trim();
                            var params2 = WaybillNumberRule.ReturnNo(params1);
                            if (!string.IsNullOrEmpty(params2))
                            {
                                params1 = params2;
                            }
                            parameter += "?,";
                            numberParams.Add(params1);
                        }
                        parameter = parameter.Substring(0, parameter.LastIndexOf(","));
                        where += string.Format("and t.transfer_num in ({0})", parameter);
                        parameterlist.AddRange(numberParams);
                    }
                }
                else if (NumberType == 3)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string parameter = "";
                        List<object> numberParams = new List<object>();
                        string[] numbers = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var contents in numbers)
                        {
                            var params1 = contents.ToString().Trim();
                            var params2 = WaybillNumberRule.ReturnNo(params1);
                            if (!string.IsNullOrEmpty(params2))
                            {
                                params1 = params2;
                            }
                            parameter += "?,";
                            numberParams.Add(params1);
                        }
                        parameter = parameter.Substring(0, parameter.LastIndexOf(","));
                        where += string.Format("and t.refer_num in ({0})", parameter);
                        parameterlist.AddRange(numberParams);
                    }
                }
                // DateType chooses the column for the StartTime/EndTime range: CREATE_DATE,
                // OUT_DATE or SIGN_DATE. Any other value adds no date filter. Either bound may be
                // left empty to leave that side open.
                if (!string.IsNullOrEmpty(DateType))
                {
                    switch (DateType)
                    {
                        case "业务日期":
                            #region 业务日期
                            if (StartTime != null)
                            {
                                // The date is inlined as a literal rather than bound. Formatting
                                // with the invariant culture and a fixed pattern keeps the text in
                                // the yyyy-MM-dd form that TO_DATE is told to expect.
                                var strStartDate = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sStartDate = string.Format("{0}{1}{2}", "TO_DATE('", strStartDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .CREATE_DATE)>={0}", sStartDate);
                            }
                            if (EndTime != null)
                            {
                                var strEndDate = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sEndDate = string.Format("{0}{1}{2}", "TO_DATE('", strEndDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .CREATE_DATE)<={0}", sEndDate);
                            }
                            break;
                        #endregion
                        case "出入日期":
                            #region 出入日期
                            if (StartTime != null)
                            {
                                var strStartDate = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sStartDate = string.Format("{0}{1}{2}", "TO_DATE('", strStartDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .OUT_DATE)>={0}", sStartDate);
                            }
                            if (EndTime != null)
                            {
                                var strEndDate = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sEndDate = string.Format("{0}{1}{2}", "TO_DATE('", strEndDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .OUT_DATE)<={0}", sEndDate);
                            }
                            break;
                        #endregion
                        case "签收日期":
                            #region 签收日期
                            if (StartTime != null)
                            {
                                var strStartDate = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sStartDate = string.Format("{0}{1}{2}", "TO_DATE('", strStartDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .SIGN_DATE)>={0}", sStartDate);
                            }
                            if (EndTime != null)
                            {
                                var strEndDate = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string sEndDate = string.Format("{0}{1}{2}", "TO_DATE('", strEndDate, "','yyyy-MM-dd')");
                                where += string.Format(" AND trunc(T .SIGN_DATE)<={0}", sEndDate);
                            }
                            break;
                            #endregion
                    }

                }

                if (!string.IsNullOrEmpty(Des))
                {
                    where += string.Format("and t.des= ? ");
                    parameterlist.Add(Des);
                }
                if (Status != null)
                {
                    where += string.Format("and t.status= ? ");
                    parameterlist.Add(Status);
                }

                // Users holding Q_Order see only orders whose manager_name equals the current
                // user's name. Because this is appended last, its parameter is added last as well.
                if (UserPermition.HasPermition("Q_Order"))
                {
                    where += string.Format(" and t.manager_name = ? ");
                    parameterlist.Add(Environmental.Name);
                }
                // The inner query sorts by id descending, and the outer rownum<=5000 then keeps
                // the 5000 highest ids. ss maps the service type to its provider. s maps the
                // waybill to its main waybill's out_site and to the item's create_user, exposed as
                // out_operator.
                var sql = string.Format(@"
                                            select * from
                                            (
                                                select t.id,
                                                       t.client_id,
                                                       c.name,
                                                       t.waybill_num,
                                                       t.transfer_num,
                                                       t.refer_num,
                                                       t.check_in_site,
                                                       t.create_user,
                                                       t.create_date,
                                                       e.name as expressname,
                                                       t.weight,
                                                       t.scale_weight,
                                                       t.total_amount,
                                                       t.des,
                                                       t.manager_name,
                                                       t.status,
                                                       t.oper_memo,
                                                       s.out_site,
                                                       s.create_user out_operator
                                                  from t_order t
                                                  left join (select t.id,t.service_provider_id from t_service_type t 
                                                  left join t_service_provider s on t.service_provider_id=s.id) ss on t.service_type_id=ss.id
                                                  left join (select mw.waybill_num,m.out_site,mw.create_user from 
                                                             t_main_waybill m left join t_main_waybill_item mw on m.id=mw.mwb_id)
                                                    s on t.waybill_num=s.waybill_num
                                                  left join t_client c
                                                    on t.client_id = c. id
                                                  left join t_express_model e
                                                    on t.express_model_code = e.code
                                                 where 1 = 1 {0} order by t.id desc
                                             ) 
                                             where rownum<=5000", where);
                if (!string.IsNullOrEmpty(sql))
                {
                    // DoWork runs off the UI thread. RunWorkerCompleted is raised back on the
                    // thread that started the worker, which lets it set DataTable and the totals
                    // for the view.
                    System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            // Rows from this query get the IsSelectedDefaultFalse setting, so the
                            // grid starts with nothing selected.
                            var dt = DataRequest.Query(sql, parameterlist.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            // On failure, e.Result stays null, so the completed handler sets
                            // DataTable to null and leaves the totals unchanged.
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        // The as-cast yields null when DoWork failed. The null check below then
                        // skips the totals, but IsLoading is still reset.
                        DataTable = e.Result as DataTable;
                        if (DataTable != null)
                        {
                            TotalCount = DataTable.Rows.Count;
                            TotalFee = DataTable.Compute("sum(total_amount)", "true").ToString();
                            TotalWeight = DataTable.Compute("sum(scale_weight)", "true").ToString();
                        }
                        IsLoading = false;
                    };
                    // Clears the current rows before the worker starts, so the grid empties while
                    // the new query runs.
                    DataTable?.Clear();
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // IDs are read as strings and later parsed as long. An ID that fails to parse
                // throws into the outer catch before anything is posted.
                var ids = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();

                if (ids.Count > 0)
                {
                    // Nothing is sent unless the user confirms with OK.
                    var r = MessageBox.Show(TMS.Client.Utils.Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (r == MessageBoxResult.OK)
                    {
                        System.Collections.Generic.List<object> parameters = new List<object>();
                        foreach (var id in ids)
                        {
                            // Each id becomes its own object. For example, IDs 12 and 15 serialize
                            // to [{"id":12},{"id":15}].
                            var p = new System.Collections.Generic.Dictionary<string, long>();
                            p.Add("id", long.Parse(id.ToString()));
                            parameters.Add(p);
                        }
                        try
                        {
                            var jsonStr = JsonConvert.SerializeObject(parameters);
                            // Posts to /order/delete with a 60 000 ms timeout. Only a Status of
                            // exactly "success" counts as success.
                            TMS.Client.Utils.Result<int?> rst = DataRequest.Post<int?>("/order/delete", jsonStr, 60 * 1000, true);
                            if (rst.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // Re-running Query reloads the grid from the database, so deleted
                                // orders disappear and the totals are recomputed.
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + rst.Message);
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Update()
        {
            // Both ids stay null unless a current row exists. A null or unconvertible ID later
            // makes UpdateRow return without refreshing.
            int? id = null;
            int? clientId = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                clientId = Converter.Convert<int?>(Row["CLIENT_ID"]);

                // The editing view model receives its Id, Num and ClientId before ShowDialog, so
                // it has them when the window opens.
                OrderEditingWindow window = new OrderEditingWindow();
                (window.DataContext as OrderEditingViewModel).Id = id;
                (window.DataContext as OrderEditingViewModel).Num = null;
                (window.DataContext as OrderEditingViewModel).ClientId = clientId;
                var result = window.ShowDialog();
                if (result == true)
                {
                    // Only a true dialog result triggers the refresh, and only for the edited
                    // order's row.
                    UpdateRow(id);
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        /// <summary>
        /// Re-reads one order with the same column list as Query's grid query, so ItemArray lines
        /// up column for column. It then overwrites every grid row whose ID matches.
        /// </summary>
        private void UpdateRow(int? id)
        {
            if (id == null)
            {
                return;
            }
            // id is an int here, so the formatted filter holds only digits. The "--" turns the
            // rest of that SQL line into a comment, leaving the inner query unordered.
            var sql = string.Format(@" select * from
                                            (
                                                select t.id,
                                                       t.client_id,
                                                       c.name,
                                                       t.waybill_num,
                                                       t.transfer_num,
                                                       t.refer_num,
                                                       t.check_in_site,
                                                       t.create_user,
                                                       t.create_date,
                                                       e.name as expressname,
                                                       t.weight,
                                                       t.scale_weight,
                                                       t.total_amount,
                                                       t.des,
                                                       t.manager_name,
                                                       t.status,
                                                       t.oper_memo,
                                                       s.out_site,
                                                       s.create_user out_operator
                                                  from t_order t
                                                  left join (select t.id,t.service_provider_id from t_service_type t 
                                                  left join t_service_provider s on t.service_provider_id=s.id) ss on t.service_type_id=ss.id
                                                  left join (select mw.waybill_num,m.out_site,mw.create_user from 
                                                             t_main_waybill m left join t_main_waybill_item mw on m.id=mw.mwb_id)
                                                    s on t.waybill_num=s.waybill_num
                                                  left join t_client c
                                                    on t.client_id = c. id
                                                  left join t_express_model e
                                                    on t.express_model_code = e.code
                                                 where  1 = 1 -- order by t.id desc
                                             )  where id = {0}", id);
            var table = DataTable.Clone();
            // Fetched with IsSelectedDefaultTrue rather than Query's IsSelectedDefaultFalse.
            // Because the whole ItemArray is copied, the IsSelected value from this fetch replaces
            // the row's current value.
            table = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue, true);
            // Takes the first returned row. The order id is expected to identify one row.
            DataRow newRow = table?.Rows[0];
            // DataTable.Select uses a filter expression. Setting ItemArray updates the existing
            // rows in place, so the grid keeps its row order.
            DataTable.Select(string.Format("[ID] = {0}", id)).ToList().ForEach(r =>
            {
                r.ItemArray = newRow.ItemArray;
            });
        }

        /// <summary>
        /// 快递批量修改
        /// </summary>
        public void UpdateBatch()
        {
            try
            {
                // Selected waybill numbers are joined one per line. AppendLine ends each with
                // Environment.NewLine, which on Windows is CRLF, the same separator Query splits
                // Number on.
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                if (DataTable != null)
                {
                    var ie = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["WAYBILL_NUM"]).ToList();

                    foreach (var i in ie)
                    {
                        string o = Converter.Convert<string>(i);
                        // Rows whose waybill number is null or blank are left out.
                        if (!string.IsNullOrWhiteSpace(o))
                            s.AppendLine(i as string);
                    }
                }
                // The dialog opens even when nothing is selected; it then receives an empty
                // Numbers string.
                OrderUpdateBatchWindow window = new OrderUpdateBatchWindow();

                (window.DataContext as OrderUpdateBatchViewModel).Numbers = s.ToString();
                var result = window.ShowDialog();
                if (result == true)
                {
                    // A true result reloads the grid so the batch changes show.
                    Query();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 重新计费
        /// </summary>
        public void CalcPrice()
        {
            try
            {
                // Collects selected IDs as comma-separated text. For example, IDs 5 and 9 give
                // "5,9," and the trailing comma is removed to leave "5,9".
                System.Text.StringBuilder ids = new System.Text.StringBuilder();

                if (DataTable != null)
                {
                    var datas = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"]);

                    foreach (var data in datas)
                    {
                        int? id = Converter.Convert<int?>(data);
                        // Values that Converter cannot turn into an int are skipped rather than
                        // failing the whole batch.
                        if (id != null)
                        {
                            ids.Append(id + ",");
                        }
                    }
                    if (ids.Length > 0)
                    {
                        ids.Remove(ids.Length - 1, 1);
                    }
                }
                if (ids.Length == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
                else
                {
                    // The fee window is modeless through Show, so this method returns at once and
                    // does not re-query the grid afterwards.
                    OrderFeeBatchWindow window = new OrderFeeBatchWindow();
                    (window.DataContext as OrderFeeBatchViewModel).Ids = ids.ToString();
                    window.Show();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
