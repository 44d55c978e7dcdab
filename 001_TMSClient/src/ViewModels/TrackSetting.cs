/*
 * Backs two grid screens and one edit dialog for tracking configuration and tracking-mapping
 * records. TrackSettingViewModel and TrackMappingViewModel read up to 5000 rows directly from
 * t_tracking_config or t_tracking_map into a DataTable. They keep a per-row IsSelected flag in
 * step with a three-state select-all flag, and post the ticked IDs as JSON to delete endpoints. To
 * add or edit, a grid opens an input window and gives its view model an Id first;
 * TrackSettingInputViewModel then posts to the add endpoint when Id is null and to the update
 * endpoint otherwise. The grid reloads only when that dialog returns true.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Data.OleDb;
using TMS.Client.Data;
using Spire.Pdf;
using System.Drawing.Printing;
using System.Windows.Controls;
using TMS.Client.Views.CS;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// ViewModel for TrackSettingInput
    /// </summary> 
    public class TrackSettingInputViewModel : NotificationObject
    {
        #region 全局变量定义

        #region Member Variables 
        private int? _id;
        private string _code;
        private string _name;
        private string _alias;
        private int? _trackStatus;
        private int? _status;
        private string _memo;
        private string _visibility;
        /// <summary>
        /// Raw column-name-to-value dictionary from the last Quety call. The typed properties are
        /// copied out of it, and saving reads only those properties, never this dictionary.
        /// </summary>
        private Dictionary<string, Object> _data;

        #endregion
        #endregion

        #region 绑定命令

        /// <summary>
        /// Runs Quety, which returns at once while Id is null, so Id must hold a value before this
        /// command fires for a record to load.
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }
        /// <summary>
        /// Both window commands take the dialog window as their parameter. UpdateCommand sets the
        /// window's DialogResult on success, while CloseCommand only closes it.
        /// </summary>
        public DelegateCommand<System.Windows.Window> UpdateCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CloseCommand { get; private set; }

        #endregion

        #region 字段


        #region Id
        /// <summary>
        /// Id decides the dialog's mode: null means a new record and the add endpoint, any value
        /// means editing that row through the update endpoint. Visibility is also derived from it.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region Code
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                this.RaisePropertyChanged("Code");
            }
        }
        #endregion

        #region Name
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        #endregion

        #region Alias
        public string Alias
        {
            get { return _alias; }
            set
            {
                _alias = value;
                this.RaisePropertyChanged("Alias");
            }
        }
        #endregion

        #region TrackStatus
        /// <summary>
        /// Loaded from TRACKING_STATUS. The update request sends it converted to a string, while
        /// the add request sends the nullable int as is.
        /// </summary>
        public int? TrackStatus
        {
            get { return _trackStatus; }
            set {
                _trackStatus = value;
                this.RaisePropertyChanged("TrackStatus");
                }
        }
        #endregion

        #region Status
        /// <summary>
        /// Quety loads this value, but only the add request sends it; the update body has no status
        /// field.
        /// </summary>
        public int? Status
        {
            get { return _status; }
            set { _status = value;
                this.RaisePropertyChanged("Status");
            }
        }
        #endregion

        #region Memo
        public string Memo
        {
            get { return _memo; }
            set { _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        #endregion

        #region Visibility
        /// <summary>
        /// Recomputed from Id on every read, so whatever the setter stores is overwritten at the
        /// next get. The setter only matters for raising the change notification.
        /// </summary>
        public string Visibility
        {
            get
            {

                // A null Id compares as false here. So Id 5 gives "Visible", and Id 0 or null
                // gives "Collapsed".
                if (this.Id > 0)
                {
                    _visibility = "Visible";
                }
                else
                {
                    _visibility = "Collapsed";

                }
                return _visibility;
            }
            set { _visibility = value;
                this.RaisePropertyChanged("Visibility");
            }
        }
        #endregion

        #region 数据仓库

        public Dictionary<string, Object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }
        #endregion

        #endregion

        #region 构造函数
        public TrackSettingInputViewModel()
        {
            // Only wires each command to its handler. No data loads here, so a record appears only
            // after QueryCommand runs with Id set.
            QueryCommand = new DelegateCommand(Quety);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
        #endregion

        #region 查询(绑定)
        public void Quety()
        {
            // A new record has no row to read, so the query is skipped entirely.
            if (this.Id == null)
                return;
            try
            {
                // Reads one row by id. The ? placeholder is filled by position from the object
                // array passed with the SQL.
                string sql = @"
                                select t.id,
                                       t.code,
                                       t.name,
                                       t.alias,
                                       t.status,
                                       t.memo,
                                       t.create_user,
                                       t.create_date,
                                       t.modify_user,
                                       t.modify_date,
                                       t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1  
                                   and t.id = ?";

                // Keys are read in upper case below. If one is missing, the dictionary indexer
                // throws KeyNotFoundException and the catch shows it; properties assigned before
                // that point keep their new values, and the rest keep their old ones.
                Data = DataRequest.QueryDictionary(sql, new object[] { this.Id }, true);
                this.Code = Converter.Convert<String>(Data["CODE"]);
                this.Name = Converter.Convert<String>(Data["NAME"]);
                this.Alias = Converter.Convert<String>(Data["ALIAS"]);
                this.Memo = Converter.Convert<String>(Data["MEMO"]);
                this.Status = Converter.Convert<int?>(Data["STATUS"]);
                this.TrackStatus = Converter.Convert<int?>(Data["TRACKING_STATUS"]);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region  保存(绑定)
        /// <summary>
        /// Picks the endpoint by Id: a value posts to the update endpoint, null posts to the add
        /// endpoint. On success both set DialogResult, which closes the modal window and makes the
        /// grid's ShowDialog return true so the grid reloads.
        /// </summary>
        public void update(System.Windows.Window win)
        {
            if (Id.HasValue)
            {
                try
                {
                    // Update body: every field passes through Converter, tracking_status goes as a
                    // string, and there is no status field. The row is identified by id.
                    var body = new
                    {
                        id = Converter.Convert<int?>(this.Id),
                        code = Converter.Convert<string>(this.Code),
                        name = Converter.Convert<string>(this.Name),
                        alias = Converter.Convert<string>(this.Alias),
                        tracking_status = Converter.Convert<string>(this.TrackStatus),
                        memo = Converter.Convert<string>(this.Memo)
                    };
                    string reqJson = JsonConvert.SerializeObject(body);
                    var r = DataRequest.Post<int?>("/tracking/updateTrackingConfig", reqJson);
                    // Only the exact status text "success" counts as success. Any other value
                    // shows the localized failure text followed by the server's message.
                    if (r.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {

                        MessageBox.Show(Language.Get("Lang.UpdateFailed") + r.Message);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // New-record path: the body holds the raw property values, so tracking_status and
                // status serialize as numbers or null.
                try {

                    var body = new
                    {
                        code = this.Code,
                        name = this.Name,
                        alias = this.Alias,
                        tracking_status = this.TrackStatus,
                        status = Status,
                        memo = this.Memo
                    };


                    // Code is the only field checked. An empty or whitespace-only code shows a
                    // message and returns before any request, so the dialog stays open.
                    if (string.IsNullOrWhiteSpace(body.code))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.TrackCode"));
                        return;
                    }
                    string reqJson = JsonConvert.SerializeObject(body);

                    var r = DataRequest.Post<int?>("/tracking/addTrackingConfig", reqJson);
                    if (r.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        // Same close-and-reload handshake as the update branch.
                        win.DialogResult = true;
                    }
                    else {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + r.Message);
                    }
                } catch (Exception ex) {

                    MessageBox.Show(ex.Message);
                }
            }
            
        }
        #endregion

        #region  关闭窗口(绑定)
        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog in the grid returns false and no
        /// reload happens.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
        #endregion
    }

    /// <summary>
    /// ViewModel for TrackSetting
    /// </summary> 
    public class TrackSettingViewModel : NotificationObject
    {
        #region 全局变量定义

        #region Member Variables 
        /// <summary>
        /// True while the background query runs. It is set inside DoWork and cleared in
        /// RunWorkerCompleted.
        /// </summary>
        private bool _isLoading = false;
        private Boolean _isDisplayM;
        /// <summary>
        /// Holds "Visible" or "Collapsed", fixed once in the constructor from the W_TrackingConfig
        /// permission.
        /// </summary>
        private string _trackingConfigAuth;

        /// <summary>
        /// 表格数据区
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Currently focused grid row. Update reads its ID column, and null means no row is
        /// focused.
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Three states: true and false are pushed into every row, while null leaves the rows as
        /// they are.
        /// </summary>
        private bool? _IsSelectAll = false;

        #endregion
        #endregion

        #region 绑定命令

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        /// <summary>
        /// A plain delegate rather than a command. It points at Search and receives the raw search
        /// text.
        /// </summary>
        public Action<string> SearchAction { get; set; }
        public DelegateCommand ExportCommand { get; private set; }
        #endregion

        #region 字段
        #region IsDisplayM
        public Boolean IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; this.RaisePropertyChanged("IsDisplayM"); }
        }
        #endregion

        #region DeleteTrackingConfig API Authority Control
        /// <summary>
        /// Visibility of TrackingConfigAuth
        /// </summary>
        public string TrackingConfigAuth
        {
            get
            {
                return _trackingConfigAuth;
            }
            set
            {
                _trackingConfigAuth = value;
                this.RaisePropertyChanged("TrackingConfigAuth");
            }
        }
        #endregion


        #region IsLoading
        public Boolean IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; this.RaisePropertyChanged("IsLoading"); }
        }


        #endregion

        #region  表格

        /// <summary>
        /// 数据集合
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; this.RaisePropertyChanged("DataTable"); }
        }
        public DataRowView Row
        {
            get { return _row; }
            set
            {

                _row = value;

                this.RaisePropertyChanged("Row");
            }
        }
        #endregion

        #region 全选
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                // Writes the same value into each row's IsSelected column. With null, or before
                // the first load, no row changes but the notification still fires.
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }


                this.RaisePropertyChanged("IsSelectAll");
            }
        }
        #endregion

        #endregion

        #region 构造函数
        public TrackSettingViewModel()
        {
            // The permission is checked once per instance; a change of rights later does not
            // affect this object.
            IsDisplayM = UserPermition.HasPermition("W_TrackingConfig");
            if (IsDisplayM)
            {
                TrackingConfigAuth = "Visible";
            }
            else
            {

                TrackingConfigAuth = "Collapsed";
            }
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(Update);
            ExportCommand = new DelegateCommand(Export);
            this.SearchAction = new Action<String>(Search);

            // Executing the command here starts the first background load as soon as the view
            // model is built.
            QueryCommand.Execute();
        }

        #endregion

        #region 增减选中集合  
        ///<summary>
        ///增减选中集合
        ///</summary>
        ///<param name="id">id</param>
        public void Select(string id)
        {

            // Called after a row's checkbox changes, with that row's ID as text, to keep
            // IsSelectAll in step. It scans every row, so duplicate IDs are each handled.
            for (int i = 0; i < DataTable.Rows.Count; i++)
            {
                if (DataTable.Rows[i]["ID"].ToString() == id)
                {
                    // Values are compared as text, so only "True" and "False" match. A DBNull cell
                    // gives an empty string, and neither branch runs.
                    if (DataTable.Rows[i]["IsSelected"].ToString() == false.ToString())
                    {
                        // Unticking a row while select-all is on turns select-all off. This
                        // assignment goes through the IsSelectAll setter, which also writes false
                        // into every row's IsSelected column.
                        if (this.IsSelectAll == true)
                        {
                            this.IsSelectAll = false;
                        }

                    }
                    else if (DataTable.Rows[i]["IsSelected"].ToString() == true.ToString())
                    {
                        if (this.IsSelectAll == false)
                        {
                            // Ticking a row while select-all is off checks all rows, and the first
                            // unticked row ends the method early. Example: with rows ticked,
                            // ticked, unticked, IsSelectAll stays false; once the third is ticked,
                            // all three match and IsSelectAll becomes true.
                            for (int j = 0; j < DataTable.Rows.Count; j++)
                            {
                                if (DataTable.Rows[j]["IsSelected"].ToString() == false.ToString()) return;
                            }
                            this.IsSelectAll = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region 查询（绑定）
        public void Query()
        {

            // The grid is emptied on the calling thread before the worker starts, so the old rows
            // vanish at once. The new table is assigned from inside DoWork, and IsLoading is
            // cleared only in RunWorkerCompleted.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {

                try
                {
                    IsLoading = true;
                    // The inner query orders by create_date descending, and the outer rownum
                    // filter keeps the first 5000 rows. The grid therefore shows at most the 5000
                    // newest rows.
                    var sql = @" select *
                                      from (select t.id, t.code, t.name, t.alias, t.tracking_status
                                              from t_tracking_config t
                                             where 1 = 1
                                             order by t.create_date desc)
                                     where rownum <= 5000";
                    // Delete, Select and IsSelectAll all index an IsSelected column on the rows
                    // this call returns.
                    DataTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // This runs after DoWork whether or not DoWork caught an error, so the busy flag
                // always drops.
                IsLoading = false;
            };
            DataTable?.Clear();
            worker.RunWorkerAsync();
        }
        #endregion

        #region 批量删除（绑定）
        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Boolean.Parse throws FormatException for any IsSelected text other than True or
                // False, such as an empty DBNull cell, and a null DataTable throws as well. Both
                // end in the catch's message box.
                var dataTable = DataTable;
                var ids = dataTable.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString()))
                                .Select(i => i["ID"].ToString())
                                .ToList();

                if (ids.Count > 0)
                {
                    // Nothing is sent unless the user confirms with OK. Cancel leaves the grid and
                    // its ticks untouched.
                    var r = MessageBox.Show(Language.Get("Lang.Tips.ConfirmDelete"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (r == MessageBoxResult.OK)
                    {
                        List<object> lt = new List<object>();
                        foreach (string s in ids)
                        {
                            Dictionary<string, object> dt = new Dictionary<string, object>();
                            // Each ID string is converted to int, so ticked rows with IDs 3 and 8
                            // give the JSON array [{"id":3},{"id":8}].
                            dt.Add("id", Converter.Convert<int>(s.ToString()));
                            lt.Add(dt);
                        }

                        string reqJson = JsonConvert.SerializeObject(lt);
                        var response = DataRequest.Post<int?>("/tracking/deleteTrackingConfig", reqJson);
                        if (response.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                            // The grid reloads only after success. On failure, the rows and their
                            // ticks stay as they were.
                            this.Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + response.Message);


                        }

                    }
                }
                else
                {
                    // Reached when no row is ticked.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }


        }
        #endregion

        #region 增加(绑定)
        public void Add()
        {
            // The dialog's view model is taken from the window's DataContext. Id is set to null so
            // its save goes to the add endpoint, and the grid reloads only when the dialog returns
            // true.
            TrackSettingInputWindow d = new TrackSettingInputWindow();

            TrackSettingInputViewModel t = d.DataContext as TrackSettingInputViewModel;
            t.Id = null;
            var r = d.ShowDialog();
            if (r == true)
            {

                this.Query();
            }
        }
        #endregion

        #region 修改(绑定)
        public void Update()
        {
            // With no focused row, a message is shown and no window opens.
            if (Row==null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            // The focused row's ID is handed to the dialog's view model before ShowDialog, so its
            // save takes the update branch.
            int? id = Converter.Convert<int?>(this.Row.Row["ID"]);
            TrackSettingInputWindow d = new TrackSettingInputWindow();

            TrackSettingInputViewModel t = d.DataContext as TrackSettingInputViewModel;
            t.Id = id;
            var r = d.ShowDialog();
            if (r == true)
            {

                this.Query();
            }

        }
        #endregion

        #region 导出(绑定)
        public void Export()
        {
            // Each export column pairs a localized header with a DataTable column name. Only these
            // four columns are written.
            List<Export.ExcelGridTextColumn> columns = new List<Export.ExcelGridTextColumn>
            {
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackCode"), "CODE"),
            
                new Export.ExcelGridTextColumn(Language.Get("Lang.Name"), "NAME"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.Alias"), "ALIAS"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackSate"), "TRACKING_STATUS"),

            };
            // Exports whatever DataTable holds at that moment, which may be a Search result rather
            // than the full Query result.
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.TrackSetting"));
        }
        #endregion

        #region 搜索(绑定)
        public void Search(String str)
        {
            
            String strWhere="";
            // Empty or null text lists every row using a no-op condition. Otherwise the text is
            // upper-cased and single quotes are doubled before it goes into LIKE patterns on name
            // and code. Example: ab'c becomes AB''C, giving where t.name like '%AB''C%' or t.code
            // like '%AB''C%'.
            if (String.IsNullOrEmpty(str))
            {
                strWhere = "where 1=1";
            }
            else {
                string keyword = str.ToUpper().Replace("'", "''");
                strWhere = String.Format("where t.name like '%{0}%' or t.code like '%{1}%'", keyword, keyword);

            }
            try
            {
                // Unlike Query, this runs on the calling thread, has no rownum cap and no
                // ordering, and does not touch IsLoading.
                var sql = String.Format(@"
                                select
	                                t .id,
	                                t .code,
	                                t .name,
	                                t .alias,
	                                t .tracking_status
                                from
	                                t_tracking_config t {0}", strWhere);
                DataTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }

        }
        #endregion
    }

    /// <summary>
    /// ViewModel for TrackMapping
    /// </summary> 
    public class TrackMappingViewModel : NotificationObject
    {
        #region 全局变量定义

        #region Member Variables 
        private bool _isLoading = false;
        private Boolean _isDisplayM;
        private string _manageAuth;

        /// <summary>
        /// 表格数据区
        /// </summary>
        private DataTable _dataTrackNetwrok;
        /// <summary>
        /// Grid rows from t_tracking_map. This becomes null when a Query fails, because the
        /// worker's result is then left unset.
        /// </summary>
        private DataTable _dataTable;
        private DataRowView _row;

        private bool? _IsSelectAll = false;

        private int? _trackSelect;

        /// <summary>
        /// Filter values typed by the user. Query reads both each time it builds its SQL.
        /// </summary>
        private string _trackingNetwork;

        private string _trackingMappingExpression;
        #endregion
        #endregion

        #region 绑定命令

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }
        #endregion

        #region 字段
        #region IsDisplayM
        public Boolean IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; this.RaisePropertyChanged("IsDisplayM"); }
        }
        #endregion

        #region TrackingMapping API Authority Control
        /// <summary>
        /// Visibility of TrackingMapAuth
        /// </summary>
        public string TrackingMapAuth
        {
            get
            {
                return _manageAuth;
            }
            set
            {
                _manageAuth = value;
                this.RaisePropertyChanged("TrackingMapAuth");
            }
        }
        #endregion


        #region IsLoading
        public Boolean IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; this.RaisePropertyChanged("IsLoading"); }
        }


        #endregion

        #region  表格 


        /// <summary>
        ///  TrackNetwork
        /// </summary>
        public DataTable DataTrackNetwrok
        {
            get { return _dataTrackNetwrok; }
            set { _dataTrackNetwrok = value; this.RaisePropertyChanged("DataTrackNetwrok"); }
        }

        /// <summary>
        /// 数据集合
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; this.RaisePropertyChanged("DataTable"); }
        }
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; this.RaisePropertyChanged("Row"); }
        }
        #endregion

        #region 全选
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                // Same three-state rule as the settings grid: null changes no row.
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }


                this.RaisePropertyChanged("IsSelectAll");
            }
        }
        #endregion

        #region 追踪网络
        public int? TrackSelect
        {
            get { return _trackSelect; }
            set { _trackSelect = value; this.RaisePropertyChanged("TrackSelect"); }
        }
        #endregion

        #region 查询條件
        /// <summary>
        /// 追踪网络类型
        /// </summary>
        public String TrackingNetwork
        {
            get { return _trackingNetwork; }
            set { _trackingNetwork = value; this.RaisePropertyChanged("TrackingNetwork"); }
        }

        /// <summary>
        /// 追踪映射表达式
        /// </summary>
        public string TrackingMappingExpression
        {
            get { return _trackingMappingExpression; }
            set { _trackingMappingExpression = value; this.RaisePropertyChanged("TrackingMappingExpression"); }
        }
        #endregion
        #endregion

        #region 构造函数
        public TrackMappingViewModel()
        {
            // The W_TrackingMap permission fixes IsDisplayM and the TrackingMapAuth visibility
            // string once, at construction.
            IsDisplayM =UserPermition.HasPermition("W_TrackingMap");
            if (IsDisplayM)
            {
                TrackingMapAuth = "Visible";
            }
            else
            {

                TrackingMapAuth = "Collapsed";
            }
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand(Update);
            ExportCommand = new DelegateCommand(Export);
            // The network choices are read once here from a new DynamicDataProvider and are not
            // refreshed afterwards. No initial query runs, so the grid stays empty until
            // QueryCommand executes.
            this.DataTrackNetwrok= new TMS.Client.Data.DynamicDataProvider().ConnectedTrackNetwrok;
        }

        #endregion

        #region 查询（绑定）
        public void Query()
        {

            try
            {
                String sqlStrWhere = "";
                // The network filter is skipped when blank or equal to the localized "none" entry.
                // Otherwise quotes are doubled, so network A'B yields and t1.tracking_network =
                // 'A''B'.
                if (!String.IsNullOrWhiteSpace(this.TrackingNetwork) && this.TrackingNetwork != Language.Get("Lang.None"))
                {
                    sqlStrWhere = sqlStrWhere + " and t1.tracking_network = '" + this.TrackingNetwork.Replace("'", "''") + "'";
                }

                if (!String.IsNullOrEmpty(this.TrackingMappingExpression))
                {

                    // Substring match on the match expression, with single quotes doubled the same
                    // way.
                    sqlStrWhere += (String.Format(@"and t1.match_expression like '%{0}%'", this.TrackingMappingExpression.Replace("'", "''")));
                }

                // The filters sit inside the ordered subquery, so rownum keeps at most the 5000
                // newest matching rows.
                var sql = String.Format(@"
                           select * from
                              (
                            select t1.id,
                            t1.tracking_network,
                            t1.tracking_code,
                            t1.match_expression,
                            t1.variable_expression,
                            t1.local_info,
                            t1.standard_info,
                            t1.tracking_status,
                            t1.create_user,
                            t1.create_date,
                            t1.modify_user,
                            t1.modify_date,
                            t1.status
                       from t_tracking_map t1
                       where 1 = 1 {0} order by t1.create_date desc
                                            ) where rownum <= 5000 ",sqlStrWhere);
                if (!String.IsNullOrEmpty(sql))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    // DoWork returns the table through e.Result instead of assigning it, so
                    // DataTable is replaced in RunWorkerCompleted. If the query throws, the catch
                    // leaves Result null and DataTable becomes null.
                    worker.DoWork += (sender, e) =>
                    {

                        try
                        {


                            IsLoading = true;
                            var  table = DataRequest.Query(sql, new DataColumn[] { DataColumnUtils.IsSelectedDefaultFalse, DataColumnUtils.MapResult }, true);
                           
                            e.Result = table;
                        }
                        catch (Exception ex)
                        {

                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Old rows are cleared on the calling thread before the worker starts.
                    DataTable?.Clear();
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 增加(绑定)
        public void Add()
        {
            try
            {
                TrackMappingInputWindow d = new TrackMappingInputWindow();

                // Same handshake as the settings grid: Id is null for a new mapping, and the grid
                // reloads when the dialog returns true. Any exception while opening the window is
                // shown as a message.
                TrackMappingInputViewModel t = d.DataContext as TrackMappingInputViewModel;
                t.Id = null;
                var r = d.ShowDialog();
                if (r == true)
                {

                    this.Query();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 批量删除（绑定）
        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Needed because a failed Query leaves DataTable null.
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                var dataTable = DataTable;
                // Same parsing rule as the settings delete: any IsSelected text other than True or
                // False throws and ends in the catch.
                var ids = dataTable.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString()))
                                .Select(i => i["ID"].ToString())
                                .ToList();

                if (ids.Count > 0)
                {
                    var r = MessageBox.Show(Language.Get("Lang.Tips.ConfirmDelete"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (r == MessageBoxResult.OK)
                    {
                        List<object> lt = new List<object>();
                        foreach (string s in ids)
                        {
                            Dictionary<string, object> dt = new Dictionary<string, object>();
                            dt.Add("id", Converter.Convert<int>(s.ToString()));
                            lt.Add(dt);
                        }

                        string reqJson = JsonConvert.SerializeObject(lt);
                        // Same JSON array of {id} objects as the settings delete, sent to the
                        // mapping endpoint.
                        var response = DataRequest.Post<int?>("/tracking/deleteTrackingMap", reqJson);
                        if (response.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                            this.Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + response.Message);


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
        #endregion

        #region 修改(绑定)
        public void Update()
        {
            try
            {
                if (Row == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // The focused row's ID is passed to the dialog's view model to open it in edit
                // mode.
                int? id = Converter.Convert<int?>(this.Row.Row["ID"]);
                TrackMappingInputWindow d = new TrackMappingInputWindow();

                TrackMappingInputViewModel t = d.DataContext as TrackMappingInputViewModel;
                t.Id = id;
                var r = d.ShowDialog();
                if (r == true)
                {

                    this.Query();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 导出(绑定)
        public void Export()
        {
            // Each export column pairs a localized header with a DataTable column name.
            List<Export.ExcelGridTextColumn> columns = new List<Export.ExcelGridTextColumn>
            {
                new Export.ExcelGridTextColumn(Language.Get( "Lang.TrackingNetwork"), "TRACKING_NETWORK"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackMappingExpression"), "MATCH_EXPRESSION"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackVariable"), "VARIABLE_EXPRESSION"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackMappingResult"), "TRACKING_CODE"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackMappingResultLocal"), "TRACKING_LOCAL"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.TrackMappingResultStandard"), "TRACKING_STANDARD"),
                new Export.ExcelGridTextColumn(Language.Get("Lang.State"), "STATUS",(value)=> { return ResourceUtils.Status("Default", value);}),


            };
            // Writes whatever DataTable currently holds. STATUS values pass through
            // ResourceUtils.Status with the "Default" key before writing; the other columns are
            // written as stored.
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.TrackMap"));
        }
        #endregion
    }
}
