/*
 * Lists, filters, deletes, adds, imports and exports waybill numbers stored in t_waybill_number.
 * Query builds a parameterized WHERE clause from the filter properties and loads up to 5000 rows,
 * newest first, on a background worker; Search does the same lookup synchronously for one exact
 * waybill number. Delete posts the IDs of rows checked through the IsSelected column, and Add and
 * Import open dialogs. Each of these three calls Query again on success, so the grid keeps the
 * current filters. Export hands the loaded table to the Excel exporter. The constructor reads the
 * W_WaybillNum permission once to set IsDisplayM and WaybillNumAuth.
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
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.LC;
using Export;
using Microsoft.Win32;
using System.Windows.Controls;

namespace TMS.Client.ViewModels
{
    public class WaybillNumberManagementViewModel : NotificationObject
    {
        private bool _isLoading = false;

        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        /// <summary>
        /// Exposes Search as a delegate so the view can run an exact waybill lookup with text it
        /// holds; the constructor assigns it.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        private bool _isDisplayM;

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }

        private string _waybillNumAuth;

        /// <summary>
        /// Holds "Visible" or "Collapsed", the names of WPF Visibility values, chosen from the
        /// W_WaybillNum permission in the constructor.
        /// </summary>
        public string WaybillNumAuth
        {
            get { return _waybillNumAuth; }
            set { _waybillNumAuth = value; RaisePropertyChanged("WaybillNumAuth"); }
        }


        private DataTable _dataTable;

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        /// <summary>
        /// True while Query's worker is loading and false once it completes, so the view can bind a
        /// busy state to it.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private bool? _IsSelectAll = false;

        /// <summary>
        /// Setting true or false writes that value into every row's IsSelected column; null, the
        /// indeterminate checkbox state, and a null DataTable leave the rows untouched. The rows
        /// are never read back, so checking single rows does not change this value.
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll.HasValue && DataTable != null)
                {
                    foreach (DataRow dr in DataTable.Rows)
                    {
                        dr["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }

        private Dictionary<string, dynamic> _data = new Dictionary<string, dynamic>();

        public Dictionary<string, dynamic> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private string _expressModelCode;

        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set { _expressModelCode = value; RaisePropertyChanged("ExpressModelCode"); }
        }

        private DateTime? _starttime;

        public DateTime? StartTime
        {
            get { return _starttime; }
            set { _starttime = value; RaisePropertyChanged("StartTime"); }
        }

        private DateTime? _endTime;

        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private DateTime? _extraStartTime;

        public DateTime? ExtraStartTime
        {
            get { return _extraStartTime; }
            set { _extraStartTime = value; RaisePropertyChanged("ExtraStartTime"); }
        }

        private DateTime? _extraEndTime;

        public DateTime? ExtraEndTime
        {
            get { return _extraEndTime; }
            set { _extraEndTime = value; RaisePropertyChanged("ExtraEndTime"); }
        }

        private string _createUser;

        public string CreateUser
        {
            get { return _createUser; }
            set { _createUser = value; RaisePropertyChanged("CreateUser"); }
        }

        private bool _extracted;

        /// <summary>
        /// Extracted adds a filter on status 1 and NotExtracted one on status 0; with neither set,
        /// status is not filtered.
        /// </summary>
        public bool Extracted
        {
            get { return _extracted; }
            set { _extracted = value; RaisePropertyChanged("Extracted"); }
        }

        private bool _notExtracted;

        public bool NotExtracted
        {
            get { return _notExtracted; }
            set { _notExtracted = value; RaisePropertyChanged("NotExtracted"); }
        }
        public WaybillNumberManagementViewModel()
        {
            string permitionCode = "W_WaybillNum";
            // The permission is read once, when the view model is created.
            IsDisplayM = UserPermition.HasPermition(permitionCode);

            if (IsDisplayM == true)
            {
                WaybillNumAuth = "Visible";
            }
            else
            {
                WaybillNumAuth = "Collapsed";
            }

            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            AddCommand = new DelegateCommand(Add);
            ExportCommand = new DelegateCommand(Export);
            ImportCommand = new DelegateCommand(Import);

            SearchAction = new Action<string>(Search);

        }


        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // Each filter appends one clause with a ? and adds its value to parameters in the
                // same order, so the values line up with the ? marks. For example,
                // ExpressModelCode "E01" plus EndTime 9 June 2021 give " and t.express_model_code
                // = ? and trunc(T.create_date)<=to_date(?,'yyyy-MM-dd')" with parameters ["E01",
                // "2021-06-09"].
                List<object> parameters = new List<object>() { };
                string where = "";
                if (!string.IsNullOrEmpty(ExpressModelCode))
                {
                    parameters.Add(ExpressModelCode);
                    where += " and t.express_model_code = ?";
                }

                // trunc drops the time of day, so both date bounds include the whole day they
                // name.
                if (StartTime.HasValue)
                {
                    // The date is rendered with the invariant culture in the 'yyyy-MM-dd' shape
                    // that the database mask expects; e.g. 5 March 2020 becomes "2020-03-05".
                    string _startTime = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(_startTime);
                    where += " and trunc(T.create_date)>=to_date(?,'yyyy-MM-dd')";
                }

                if (EndTime.HasValue)
                {
                    string _endTime = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(_endTime);
                    where += " and trunc(T.create_date)<=to_date(?,'yyyy-MM-dd')";
                }
                // ExtraStartTime and ExtraEndTime bound modify_date, the extraction time shown in
                // the export, in the same way the first pair bounds create_date.
                if (ExtraStartTime.HasValue)
                {
                    string _extraStartTime = ExtraStartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(_extraStartTime);
                    where += " and trunc(T.modify_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (ExtraEndTime.HasValue)
                {
                    string _extraEndTime = ExtraEndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(_extraEndTime);
                    where += " and trunc(T.modify_date)<=to_date(?,'yyyy-MM-dd')";
                }

                // Matches the creator's user name exactly, through the t_user join.
                if (!string.IsNullOrEmpty(CreateUser))
                {
                    parameters.Add(CreateUser);
                    where += " and u.name = ?";
                }
                if (Extracted)
                {
                    parameters.Add(1);
                    where += " and t .status= ?";
                }
                if (NotExtracted)
                {
                    parameters.Add(0);
                    where += " and t .status = ?";
                }
                // The inner query sorts newest first and the outer rownum keeps its first 5000
                // rows, so the cap keeps the most recent entries. The left joins keep waybills
                // whose creator, modifier or express model has no match; their names come back
                // null. modift_name is the column Export reads for the extractor.
                string sql = string.Format(
                    @" select * from
                                            (select t.id,
                                                    t.waybill_num,
                                                    t.create_date,
                                                    u.name        create_name,
                                                    t.modify_date,
                                                    c.name        modift_name,
                                                    t1.name
                                                from t_waybill_number t
                                                left join t_user u
                                                on u.name = t.create_user
                                                left join t_client c
                                                on to_char(c.id) = t.modify_user
                                                left join t_express_model t1
                                                on t.express_model_code = t1.code
                                                 where 1 = 1 {0} order by t.create_date desc) where rownum <= 5000 ", where);
                if (!string.IsNullOrEmpty(sql))
                {
                    // The query runs on a worker thread so the window stays responsive; DataTable
                    // and IsLoading are set again in the completed handler.
                    // The old rows are cleared before loading so the grid does not show
                    // stale results while the query runs.
                    DataTable?.Clear();
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // IsLoading is set to true inside the worker, and the completed
                            // handler sets it back to false.
                            IsLoading = true;
                            var data = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        // If the query threw, e.Result was never set and DataTable becomes null;
                        // IsLoading is reset either way.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        ///  查询 在没有结果的情况下查询全部
        /// </summary>
        public void Search(string str)
        {
            // Runs on the calling thread. Non-empty text is trimmed and matched exactly against
            // waybill_num, so " YD123 " looks for "YD123". Null or empty text adds no filter and
            // returns the newest 5000 rows, ignoring the filter properties Query uses.
            string where = "";
            List<object> parameters = new List<object>();
            if (!string.IsNullOrEmpty(str))
            {
                parameters.Add(str.Trim());
                where = "and t.waybill_num=?";
            }

            try
            {
                string sql1 = string.Format
                (@"
                                            select * from
                                            (
                                                select t.id,
                                                       t.waybill_num,
                                                       t.create_date,
                                                       u.name        create_name,
                                                       t.modify_date,
                                                       c.name        modift_name,
                                                       t1.name
                                                  from t_waybill_number t
                                                left join t_user u
                                                on u.name = t.create_user
                                                left join t_client c
                                                on to_char(c.id) = t.modify_user
                                                left join t_express_model t1
                                                on t.express_model_code = t1.code
                                                 where 1 = 1 {0} order by t.create_date desc) where rownum <= 5000", where);
                // The result replaces DataTable directly, and IsLoading is not changed.
                DataTable = DataRequest.Query(sql1, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Collects the IDs of checked rows; bool.Parse needs "True" or "False" text in
                // IsSelected. A null DataTable gives null, which falls to the please-check
                // message, as does a table with nothing checked.
                var ids = DataTable?.AsEnumerable()
                    ?.Where(i => bool.Parse(i["IsSelected"].ToString()))
                    ?.Select(i => i["ID"].ToString())?.ToList();

                if (ids != null && ids.Count > 0)
                {
                    // Nothing is sent unless the user confirms with OK.
                    var result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.WaybillNumber"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (result == MessageBoxResult.OK)
                    {
                        List<dynamic> ids1 = new List<dynamic>();
                        foreach (var row in ids)
                        {
                            // Each ID becomes an object with a single long id, so IDs 12 and 15
                            // serialize as [{"id":12},{"id":15}]; a non-numeric ID throws in
                            // long.Parse, before the inner try, and is shown by the outer catch.
                            Dictionary<string, long> dic = new Dictionary<string, long>() { { "id", long.Parse(row.ToString()) } };
                            ids1.Add(dic);
                        }

                        try
                        {


                            string jres = JsonConvert.SerializeObject(ids1);
                            var res = DataRequest.Post<int?>(url: "/waybillnumber/delete", json: jres);
                            if (res.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // A successful delete reloads the grid with the current filters.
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
                System.Windows.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            try
            {
                WaybillNumberAddWindow window = new WaybillNumberAddWindow();

                // Only a true dialog result reloads the list with the current filters.
                var result = window.ShowDialog();
                if (result == true)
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
        /// 导出
        /// </summary>
        public void Export()
        {
            // Each entry pairs a localized header with the DataTable column it reads; ExportUtils
            // receives the whole table from the last Query or Search, checked rows or not.
            List<ExcelGridTextColumn> dic = new List<ExcelGridTextColumn>();
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "NAME"));
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.EntryTime"), "CREATE_DATE"));
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.Enterer"), "CREATE_NAME"));
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.ExtractionTime"), "MODIFY_DATE"));
            dic.Add(new ExcelGridTextColumn(Language.Get("Lang.ExtractPeople"), "MODIFT_NAME"));

            ExportUtils.ToExcel(DataTable, dic, Language.Get("Lang.WaybillNumber"));
        }

        /// <summary>
        /// 导入
        /// </summary>
        public void Import()
        {
            try
            {
                WaybillNumberImportWindow window = new WaybillNumberImportWindow();
                // Works like Add: a true result reloads the list with the current filters.
                var result = window.ShowDialog();
                if (result == true)
                {
                    Query();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
