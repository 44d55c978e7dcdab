/*
 * Backs a WPF pre-record management screen. Its bound filter properties feed Query, which builds a
 * parameterised Oracle SELECT and loads the result on a BackgroundWorker into DataTable. Export
 * and Delete act on the rows whose IsSelected column is true, and IsSelectAll writes that column
 * for every row. Add and Update open PreRecordEditWindow modally: a confirmed Add re-runs the
 * whole Query, while a confirmed Update refreshes only the edited row through UpdateRow, using the
 * Row the view last selected. SelectDes narrows DesList from the full SaveDes list as the user
 * types into Des.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Newtonsoft.Json;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 预录管理界面虚拟模型
    /// </summary>
    public class PreRecordManagementViewModel : NotificationObject
    {
        #region 字段属性
        #region 字段
        /// <summary>
        /// 服务商ID
        /// </summary>
        public int? _serviceProviderId;

        //判定预录权限是否显示
        private bool _isDisplayM;
        //窗口中预录标签的按钮显隐
        private string _orderPreAuth;

        //下拉框目的地的数据集合
        private List<Destination> _saveDes;

        //绑定的目的地的数据集合
        private List<Destination> _desList;  

        //datatable对象
        private DataTable _dataTable;

        //当双击时选中行
        private DataRowView _row;

        //是否忙碌中
        private bool _isLoading = false;

        /// <summary>
        /// 全选
        /// </summary>
        private bool? _IsSelectAll = false;

        /// <summary>
        /// Set to true by SelectDes after it filters, so the destination combo box opens showing
        /// the narrowed DesList.
        /// </summary>
        private bool _isDropDownOpen = false;

        //文本框联想模糊字符
        public string _des = "";

        //服务类型ID
        public int? _serviceTypeId;

        //快递类型代码
        public string _expressModelCode;

        //客户名称
        public string _clientName;

        //客户ID
        public int? _clientId;

        //单号类型
        private int _numberType;

        //单号
        public string _number;

        //开始时间
        public DateTime? _startTime;

        //结束时间
        public DateTime? _endTime;
        #endregion
        #region 属性

        #region 命令

        /// <summary>
        /// 选择目的地命令
        /// </summary>
        public DelegateCommand SelectDesCommand { get; private set; }

        /// <summary>
        /// 添加命令
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }
            
        /// <summary>
        /// 删除命令
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// 查询命令
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 修改命令
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }

        /// <summary>
        /// 客户选择命令
        /// </summary>
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// 导出命令
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }


        #endregion

        #region 其他
        /// <summary>
        /// 服务商ID
        /// </summary>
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
        /// 判定预录权限是否显示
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
        /// 窗口中预录标签的按钮显隐
        /// </summary>
        public string OrderPreAuth
        {
            get { return _orderPreAuth; }
            set
            {
                _orderPreAuth = value;
                RaisePropertyChanged("OrderPreAuth");

            }
        }

        /// <summary>
        /// 是否正忙
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;

                // A null (indeterminate) value leaves every row's IsSelected untouched. true or
                // false is copied into every row, and Export and Delete later read that column
                // back with bool.Parse on its string form ("True"/"False").
                if (_IsSelectAll.HasValue && this.DataTable != null)
                {
                    foreach (DataRow row in this.DataTable.Rows)
                    {
                        row["IsSelected"] = value;
                    }
                }

                this.RaisePropertyChanged("IsSelectAll");
            }
        }

        /// <summary>
        /// 下拉框目的地的数据集合
        /// </summary>
        public List<Destination> SaveDes { get { return _saveDes; } set { _saveDes = value; this.RaisePropertyChanged("SaveDes"); } }

        /// <summary>
        /// 绑定的目的地的数据集合
        /// </summary>
        public List<Destination> DesList { get { return _desList; } set { _desList = value; this.RaisePropertyChanged("DesList"); } }



        /// <summary>
        /// Combobox下拉菜单是否可用
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set { _isDropDownOpen = value; this.RaisePropertyChanged("IsDropDownOpen"); }
        }

        /// <summary>
        /// DataTable数据集
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                // Raising the change makes the grid rebind when Query swaps in a new table, or
                // sets it to null when the background load fails.
                this.RaisePropertyChanged("DataTable");
            }
        }

        /// <summary>
        /// 选中行
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                // The view sets this to the clicked row, and Update reads its ID and CLIENTID
                // columns from it.
                _row = value;
                this.RaisePropertyChanged("Row");

            }
        }

        #endregion

        #region 查询条件
        /// <summary>
        /// 服务类型ID
        /// </summary>
        public int? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set
            {
                _serviceTypeId = value;
                this.RaisePropertyChanged("ServiceTypeId");

            }
        }

        /// <summary>
        /// 快递类型代码
        /// </summary>
        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set
            {
                _expressModelCode = value;
                this.RaisePropertyChanged("ExpressModelCode");
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }

        /// <summary>
        /// 单号类型
        /// </summary>
        public int NumberType
        {
            get { return _numberType; }
            set
            {
                // Query reads 0 as waybill number, 1 as transfer number, 2 as waybill or transfer
                // number, and 3 as reference number; the field's default of 0 means waybill
                // search.
                _numberType = value;
                this.RaisePropertyChanged("NumberType");
            }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public string Number
        {
            get { return _number; }
            set
            {
                // May hold several numbers, one per line, which Query splits on "\r\n".
                _number = value;
                this.RaisePropertyChanged("Number");
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                // Query uses only the date part and compares it inclusively against the truncated
                // create date.
                _startTime = value;
                this.RaisePropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 目的地
        /// </summary>
        public string Des
        {
            get { return _des; }
            set
            {
                // Serves as the typed filter text for SelectDes and as the exact-match destination
                // for Query; _des starts as "" so SelectDes can call ToString before anything is
                // typed.
                _des = value;
                this.RaisePropertyChanged("Des");
            }
        }

        #endregion
        #endregion
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造
        /// </summary>
        public PreRecordManagementViewModel()
        {
            // Without the W_OrderPre permission, the pre-record buttons are hidden.
            IsDisplayM = UserPermition.HasPermition("W_OrderPre");

            if (IsDisplayM)
            {
                // "Visible" and "Collapsed" are Visibility member names, so a binding to a
                // Visibility property converts this string directly.
                OrderPreAuth = "Visible";
            }
            else
            {
                OrderPreAuth = "Collapsed";
            }

            // SaveDes keeps the full list that SelectDes filters from, while DesList is what the
            // combo box shows and gets replaced on each keystroke.
            SaveDes = new DynamicDataProvider().Destination;
            DesList = new DynamicDataProvider().Destination;

            SelectDesCommand = new DelegateCommand(SelectDes);
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand(Update);
            ClientCommand = new DelegateCommand(Client);
            ExportCommand = new DelegateCommand(Export);
        }
        #endregion
        #region 私有方法

        #region 实现目的地模糊匹配
        /// <summary>
        /// 实现目的地模糊匹配
        /// </summary>
        private void SelectDes()
        {
            try
            {
                // An empty filter restores the full list; the loop below then runs zero times, so
                // the drop-down is not forced open.
                if (string.IsNullOrEmpty(this.Des.ToString()))
                {
                    this.DesList = this.SaveDes;
                }

                // Each character overwrites DesList, so only the last character decides which
                // branch wins. For "北A", the first pass filters by Name containing "北A", then the
                // second pass filters by Code containing "北A", and that second result is kept.
                var arr = Des.ToCharArray();
                for (var i = 0; i < arr.Length; i++)
                {
                    // Characters in the range 0x4E00–0x9FBB take the name branch. All others match
                    // the upper-cased, trimmed text against Code, and destinations with an empty
                    // Code are skipped.
                    if (arr[i] >= 0x4e00 && arr[i] <= 0x9fbb)
                    {
                        //用中文搜索
                        this.DesList = SaveDes.Where(p => p.Name.Contains(this.Des)).ToList();
                    }
                    else
                    {
                        //用英文搜索
                        this.DesList = SaveDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();
                    }
                    IsDropDownOpen = true;
                }
            }
            catch (System.Exception ex)
            {
                // Any error while filtering is shown to the user and leaves DesList as it was.
                MessageBox.Show(ex.Message);
            }


        }

        #endregion

        #region 弹出客户选择窗口
        /// <summary>
        /// 客户选择
        /// </summary>
        public void Client()
        {
            ClientSelectWindow selceclient = new ClientSelectWindow();
            // ShowDialog blocks until the window closes, and only a true result copies the chosen
            // client back. Cancelling keeps the previous ClientId and ClientName.
            bool? dialog = selceclient.ShowDialog();
            if (dialog == true)
            {
                this.ClientId = selceclient.ClientId;
                this.ClientName = selceclient.ClientName;
            }
        }
        #endregion

        #region 执行导出命令
        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            string query1 = "";

            // rows is null when no table has been loaded yet, and that case falls into the "select
            // data first" message below.
            var rows = this.DataTable?.AsEnumerable().
                        Where(i => bool.Parse(i["IsSelected"].ToString()));
            if (rows != null && rows.Count() > 0)
            {
                foreach (DataRow item in rows)
                {
                    // Rows with an empty ID are left out of the list. For IDs 5 and 9, query1
                    // becomes "5,", then "5,9,".
                    if (!string.IsNullOrEmpty(item["ID"].ToString()))
                    {
                        query1 += string.Format("{0},", item["ID"]);
                    }
                }
                // Removes the trailing comma and wraps the list, so "5,9," becomes " and  pre.id
                // in(5,9)", which is appended after "1 = 1".
                query1 = query1.Substring(0, query1.LastIndexOf(","));
                query1 = string.Format(" and  pre.id in({0})", query1);
            }
            else
            {
                MessageBox.Show("请先选择要导出的数据");
                return;
            }
            // Each column is aliased to its Chinese heading. The left join to t_order_pre_cargo
            // gives one line per cargo item, and a pre-record without cargo still yields one line
            // with empty cargo fields.
            var sql = string.Format(@"select        c.name           客户名称,
              pre.WAYBILL_NUM  运单号,
              pre.REFER_NUM    参考号,
              pre.TRANSFER_NUM 转单号,
              pc.CREATE_DATE   业务日期,
              em.name          线路渠道,
              pre.WEIGHT       重量,
              pre.PIECES       件数,
              pc.QUANTITY      数量,
              pc.NAME          品名,
              pc.ALIAS         别名,
              pc.SKU           SKU,
              pc.DECLARE_VALUE 声明价值,
              pc.URL           商品链接,
              pre.PRINT        打印次数,
              pre.DES          目的地,
              pre.SOURCE       来源
         from t_order_pre pre
         left join t_order_pre_cargo pc
           on pre.id = pc.order_pre_id
         left join t_express_model em
           on pre.express_model_code = em.code
         left join t_client c
           on pre.CLIENT_ID = c.id
         where  1 = 1{0}", query1);
            // The export data comes from a fresh query, not from the grid, so its columns differ
            // from the grid's columns.
            var dataTableEx = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue);
            // Each pair repeats the alias used in the SELECT above, so the names here must stay in
            // step with those aliases.
            List<Export.ExcelGridTextColumn> source = new List<Export.ExcelGridTextColumn>();
            source.Add(new Export.ExcelGridTextColumn("客户名称", "客户名称"));
            source.Add(new Export.ExcelGridTextColumn("运单号", "运单号"));
            source.Add(new Export.ExcelGridTextColumn("参考号", "参考号"));
            source.Add(new Export.ExcelGridTextColumn("转单号", "转单号"));
            source.Add(new Export.ExcelGridTextColumn("业务日期", "业务日期"));
            source.Add(new Export.ExcelGridTextColumn("线路渠道", "线路渠道"));
            source.Add(new Export.ExcelGridTextColumn("重量", "重量"));
            source.Add(new Export.ExcelGridTextColumn("件数", "件数"));
            source.Add(new Export.ExcelGridTextColumn("数量", "数量"));
            source.Add(new Export.ExcelGridTextColumn("品名", "品名"));
            source.Add(new Export.ExcelGridTextColumn("别名", "别名"));
            source.Add(new Export.ExcelGridTextColumn("SKU", "SKU"));
            source.Add(new Export.ExcelGridTextColumn("声明价值", "声明价值"));
            source.Add(new Export.ExcelGridTextColumn("商品链接", "商品链接"));
            source.Add(new Export.ExcelGridTextColumn("打印次数", "打印次数"));
            source.Add(new Export.ExcelGridTextColumn("目的地", "目的地"));
            source.Add(new Export.ExcelGridTextColumn("来源", "来源"));
            // The sheet is titled with the localized Lang.PreRecorded text.
            ExportUtils.ToExcel(dataTableEx, source, Language.Get("Lang.PreRecorded"));
            return;

        }
        #endregion

        #region 执行查询命令
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {

                string query = "";//sql语句查询条件

                // The conditions use positional "?" placeholders, so values must be added to this
                // list in exactly the order their placeholders are appended to query.
                List<object> parameterlist = new List<object>();


                if (ServiceProviderId.HasValue)
                {
                    query += string.Format("and ss.service_provider_id=?");
                    parameterlist.Add(ServiceProviderId);
                }
                if (!string.IsNullOrEmpty(ExpressModelCode))
                {
                    query += string.Format("and t.express_model_code=?");
                    parameterlist.Add(ExpressModelCode);
                }
                if (!string.IsNullOrEmpty(ClientName))
                {
                    // Oracle's || concatenation wraps the client name in % signs, giving a
                    // substring LIKE match.
                    query += string.Format("and c. name like '%'||?||'%'");
                    parameterlist.Add(ClientName);

                }

                #region 判断单号类型并增加查询条件
                // Type 2 searches both waybill and transfer numbers, so two IN lists are built
                // from the same placeholders.
                if (NumberType == 2)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string WaybillName = "";
                        List<object> numbers = new List<object>();
                        // One number per line. Each line is trimmed, and if
                        // WaybillNumberRule.ReturnNo gives a non-empty result, that result
                        // replaces the typed text. A blank line still adds a placeholder.
                        string[] strsty = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var item in strsty)
                        {
                            var no = item.ToString().Trim();
                            var trackno = WaybillNumberRule.ReturnNo(no);
                            if (!string.IsNullOrEmpty(trackno))
                            {
                                no = trackno;
                            }

                            WaybillName += "?,";
                            numbers.Add(no);
                        }
                        // Drops the last comma: for two lines, "?,?," becomes "?,?".
                        WaybillName = WaybillName.Substring(0, WaybillName.LastIndexOf(","));
                        // With Number "A1\r\nB2", this appends "and (t .waybill_num in (?,?) or
                        // t.transfer_num in (?,?))".
                        query += string.Format("and (t .waybill_num in ({0}) or t.transfer_num in ({1}))", WaybillName, WaybillName);
                        // The values are added twice because the placeholders appear twice; the
                        // parameters become A1, B2, A1, B2.
                        parameterlist.AddRange(numbers);
                        parameterlist.AddRange(numbers);
                    }
                }
                else if (NumberType == 0)

                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string WaybillName = "";
                        string[] strsty = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var item in strsty)
                        {
                            var no = item.ToString().Trim();
                            var trackno = WaybillNumberRule.ReturnNo(no);
                            if (!string.IsNullOrEmpty(trackno))
                            {
                                no = trackno;
                            }

                            WaybillName += "?,";
                            // Types 0, 1 and 3 use a single IN list, so each number is added once,
                            // directly in placeholder order.
                            parameterlist.Add(no);
                        }
                        WaybillName = WaybillName.Substring(0, WaybillName.LastIndexOf(","));
                        // Type 0 matches waybill numbers only.
                        query += string.Format("and t .waybill_num in ({0})", WaybillName);

                    }
                }

                else if (NumberType == 1)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string WaybillName = "";
                        string[] strsty = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var item in strsty)
                        {
                            var no = item.ToString().Trim();
                            var trackno = WaybillNumberRule.ReturnNo(no);
                            if (!string.IsNullOrEmpty(trackno))
                            {
                                no = trackno;
                            }

                            WaybillName += "?,";
                            parameterlist.Add(no);
                        }
                        WaybillName = WaybillName.Substring(0, WaybillName.LastIndexOf(","));
                        // Type 1 matches transfer numbers only.
                        query += string.Format("and t.transfer_num in ({0})", WaybillName);
                    }
                }

                else if (NumberType == 3)
                {
                    if (!string.IsNullOrWhiteSpace(Number))
                    {
                        string WaybillName = "";
                        string[] strsty = Regex.Split(Number, "\r\n", RegexOptions.IgnoreCase);
                        foreach (var item in strsty)
                        {
                            var no = item.ToString().Trim();
                            var trackno = WaybillNumberRule.ReturnNo(no);
                            if (!string.IsNullOrEmpty(trackno))
                            {
                                no = trackno;
                            }

                            WaybillName += "?,";
                            parameterlist.Add(no);
                        }
                        WaybillName = WaybillName.Substring(0, WaybillName.LastIndexOf(","));
                        // Type 3 matches reference numbers only.
                        query += string.Format("and t.refer_num in ({0})", WaybillName);
                    }
                }
                #endregion

                #region 增加开始时间和结束时间的查询条件
                if (this.StartTime != null)
                {
                    // The invariant culture keeps the yyyy-MM-dd text stable whatever the
                    // machine's locale.
                    var stime = this.StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    var Stime = "TO_DATE('" + stime + "','yyyy-MM-dd')";
                    // Comparing trunc(CREATE_DATE) makes both bounds whole days. With StartTime
                    // and EndTime on the same date, every record created at any time that day
                    // matches.
                    query += string.Format(" AND trunc(T .CREATE_DATE)>={0}", Stime);
                }
                if (this.EndTime != null)
                {
                    var etime = this.EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    var Etime = "TO_DATE('" + etime + "','yyyy-MM-dd')";
                    query += string.Format(" AND trunc(T .CREATE_DATE)<={0}", Etime);
                }
                #endregion
                if (!string.IsNullOrEmpty(this.Des))
                {
                    query += string.Format("and t.des= ? ");
                    parameterlist.Add(this.Des);
                }

                // Users with R_OrderPre see only clients whose manager_name equals the current
                // user's Environmental.Name.
                var per = UserPermition.HasPermition("R_OrderPre");
                if (per == true)
                {
                    query += string.Format("and c.manager_name=?");
                    parameterlist.Add(Environmental.Name);
                }

                // The inner query excludes pre-records that already have an order_id and sorts
                // them newest first. The outer rownum <= 5000 then keeps the 5000 highest IDs. The
                // conditions built above are inserted after "t.order_id is null".
                var sql = string.Format(@"
                                            select * from
                                            (
                                            select
	                                            t.id,
                                                c.id as clientId,
	                                            c.name,
	                                            t.waybill_num,
	                                            t.transfer_num,
                                                t.refer_num,
	                                            t.create_date,
	                                            e.name as expressname,
	                                            t.weight,
	                                            t.total_amount,
                                                t.source,
	                                            t.des,
                                                t.memo,
                                                 t.PIECES
                                            from
	                                            t_order_pre t
                                            left join (select t.id,t.service_provider_id from t_service_type t 
                                            left join t_service_provider s on t.service_provider_id=s.id) ss on t.service_type_id=ss.id
                                            left join t_client c on t .client_id = c. id
                                            left join t_express_model e on t .express_model_code = e .code
                                            where t.order_id is null {0} order by t.id desc
                                            ) where rownum <= 5000 ", query);


                if (!string.IsNullOrEmpty(sql))
                {

                    // Clears the grid on the UI thread before the load starts, so stale rows are
                    // not shown while IsLoading is true.
                    this.DataTable?.Clear();
                    BackgroundWorker worker = new BackgroundWorker();

                    // The query runs off the UI thread. If it throws, e.Result stays null, and the
                    // completed handler then sets DataTable to null.
                    worker.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            this.IsLoading = true;

                            // The placeholder values are passed as an array in the same order the
                            // conditions were built.
                            var dt = DataRequest.Query(sql, parameterlist.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Runs after DoWork and assigns the loaded table, even when that result is
                    // null. It also clears IsLoading, which DoWork set.
                    worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        this.DataTable = (DataTable)e.Result;
                        this.IsLoading = false;
                    };
                    worker.RunWorkerAsync();

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 执行添加命令
        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            try
            {
                // Id 0 with a null client and waybill opens the edit window for a new record.
                PreRecordEditWindow pewin = new PreRecordEditWindow();
                //绑定增加命令的相应参数
                (pewin.DataContext as PreRecordEditViewModel).Id = 0;
                (pewin.DataContext as PreRecordEditViewModel).ClientId = null;
                (pewin.DataContext as PreRecordEditViewModel).WaybillNumber = null;
                var dialog = pewin.ShowDialog();
                if (dialog == true)
                {
                    // A confirmed add reloads the whole list with the current filters, so the new
                    // record appears if it matches them.
                    this.Query();
                }


            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 执行删除命令
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {

                // Without a loaded table there is nothing to select from, so the "check data"
                // message is shown.
                if (this.DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                //被选中行的Id集合
                List<string> editPkIds = new List<string>();

                //筛选出被选中的行
                editPkIds = (from i in this.DataTable.AsEnumerable()
                             where bool.Parse(i["IsSelected"].ToString())
                             select i["ID"].ToString()
                   ).ToList<string>();

                // Deletion happens only if at least one row is selected and the user then presses
                // OK in the confirmation box.
                if (editPkIds.Count > 0)
                {
                    MessageBoxResult r = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.PreRecorded"),
                    Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (r == MessageBoxResult.OK)
                    {
                        List<object> objectList = new List<object>();

                        foreach (var itemPkId in editPkIds)
                        {
                            // Each ID becomes a one-key object. For IDs 5 and 9, the posted JSON
                            // is [{"id":5},{"id":9}]. An ID that is not a number makes long.Parse
                            // throw, and the outer catch shows the error.
                            Dictionary<string, long> d = new Dictionary<string, long>();
                            d.Add("id", long.Parse(itemPkId.ToString()));
                            objectList.Add(d);
                        }
                        try
                        {
                            var parameterJson = JsonConvert.SerializeObject(objectList);
                            // The third argument is 60 * 1000, which is 60000.
                            Result<int?> result = DataRequest.Post<int?>("/orderpre/delete", parameterJson, 60 * 1000, true);
                            // Only a Status of exactly "success" counts as deleted and triggers a
                            // reload. Any other status shows the server's message.
                            if (result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                this.Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                            }
                        }
                        catch (System.Exception ex)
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
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 执行修改命令
        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
             int? id = null;
             int? clientId = null;

            //判断row是否为空
            if (this.Row != null)
            {
                // The clientId alias from the query is read here as CLIENTID, and
                // Converter.Convert turns both cells into int?.
                id =Converter.Convert<int?>(this.Row["ID"]);
                clientId = Converter.Convert<int?>(this.Row["CLIENTID"]);

                // Unlike Add, the edit window gets the selected record's ID and client, so it
                // edits that record.
                PreRecordEditWindow pewin = new PreRecordEditWindow();

                //绑定修改命令的相应参数
                (pewin.DataContext as PreRecordEditViewModel).Id = id;
                (pewin.DataContext as PreRecordEditViewModel).ClientId = clientId;
                (pewin.DataContext as PreRecordEditViewModel).WaybillNumber = null;
                
                var dialog = pewin.ShowDialog();
                if (dialog == true)
                {
                    // A confirmed edit refreshes only this row, which keeps the rest of the grid
                    // and its selections in place.
                    this.UpdateRow(id);
                }
            }
            else
            {
                // Double-clicking or invoking Update without a selected row only shows the "check
                // data" message.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }

        }

        #region 执行修改命令该行在界面上实时显示已更新
        /// <summary>
        /// 添加修改命令该行在界面上实时显示已更新
        /// </summary>
        /// <param name="id">该行id</param>
        private void UpdateRow(int? id)
        {
            // There is no key to look up, so nothing is refreshed.
            if (!id.HasValue)
            {
                return;
            }
            // This lists the same columns in the same order as Query's SELECT, but without filters
            // or the row limit. The column order has to match because the row is copied by
            // position below.
            string sql = string.Format(@" select * from
                                            (
                                            select
	                                            t.id,
                                                c.id as clientId,
	                                            c.name,
	                                            t.waybill_num,
	                                            t.transfer_num,
                                                t.refer_num,
	                                            t.create_date,
	                                            e.name as expressname,
	                                            t.weight,
	                                            t.total_amount,
                                                t.source,
	                                            t.des,
                                                t.memo,
                                                t.pieces
                                            from
	                                            t_order_pre t
                                            left join (select t.id,t.service_provider_id from t_service_type t 
                                            left join t_service_provider s on t.service_provider_id=s.id) ss on t.service_type_id=ss.id
                                            left join t_client c on t .client_id = c. id
                                            left join t_express_model e on t .express_model_code = e .code
                                            ) where id = {0}", id);
            var chTable = this.DataTable.Clone();
            // The fetched row comes from a fresh single-row query for this ID.
            chTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue, true);
            var dRow = chTable?.Rows[0];
            // Finds the grid row or rows with this ID and overwrites their values in place, so the
            // grid shows the edit without a full reload.
            this.DataTable.Select(string.Format("[ID] = {0}", id)).ToList<DataRow>().ForEach(r =>
            {
                // ItemArray copies values by position. This relies on both tables having the same
                // columns in the same order.
                r.ItemArray = dRow.ItemArray;
            });
        }
        #endregion
        #endregion
        #endregion
    }
}
