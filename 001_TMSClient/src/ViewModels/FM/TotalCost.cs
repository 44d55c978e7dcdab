/*
 * Manages the merged-cost list screen: it loads rows from t_merged_cost, joined to the service
 * provider name, into a DataTable in the background and edits that list through dialogs and server
 * posts. Every load shares BaseSql, whose {0} placeholder receives an extra "and ..." clause:
 * empty for the full list, a name filter for Search, or an id filter when one row is refreshed.
 * Delete and UpdateRow change the loaded table in place. Add and Import reload everything through
 * Query. Row is the current grid selection used by Update and Distribution, while Delete works
 * from each row's IsSelected column. Import checks each Excel row locally and then posts it on its
 * own, and Export passes the loaded table to an export window.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.ViewModels.WIN;
using TMS.Client.Views.FM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// Typed shape of a cost row with a selection flag, hint text and a nullable comparison result.
    /// </summary>
    public class TotalCostData
    {
        public bool IsSelected { get; set; }
        public string WAYBILLNUM { get; set; }
        public decimal? NUMBEROFPIECES { get; set; }
        public decimal? WEIGHT { get; set; }
        public decimal? VOLUME { get; set; }
        public decimal? MONEY { get; set; }
        public string MEMO { get; set; }
        public string HINT_INFORMATION { get; set; }
        public int? COMPARISON_RESULT { get; set; }
    }

    internal class TotalCostViewModel : NotificationObject
    {
        /// <summary>
        /// Exposed as a delegate so the view can pass search text straight to Search.
        /// </summary>
        public Action<string> SearchAction { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand DistributionCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand<System.Windows.Controls.DataGrid> ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }

        /// <summary>
        /// The text ends in "where 1=1 {0}", so any filter passed in only has to start with "and"
        /// to stay valid SQL.
        /// </summary>
        public string BaseSql { get; set; }

        /// <summary>
        /// Bound to the grid. Loads swap in a whole new table through the setter, which raises the
        /// change notification.
        /// </summary>
        private DataTable _dataTable;

        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        /// <summary>
        /// True from the start of a background query until its completion handler runs, including
        /// when the query failed.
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
        /// The grid's current row. It is null when nothing is selected, and Update and Distribution
        /// check for that.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }



        public TotalCostViewModel()
        {
            SearchAction = Search;
            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(Update);
            DeleteCommand = new DelegateCommand(Delete);
            DistributionCommand = new DelegateCommand(Distribution);
            ExportCommand = new DelegateCommand<System.Windows.Controls.DataGrid>(Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownLoadTemplate);
            BaseSql = @"select t.*,s.name sname
                              from t_merged_cost t
                              left join t_service_provider s
                                on t.service_provider_id = s.id where 1=1 {0}";
            // Loading begins as soon as the view model is built, so the grid fills without any
            // user action.
            Query();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public void Query()
        {
            try
            {
                // An empty filter gives the unfiltered select. The result always contains the base
                // text, so the check below always passes.
                var sql = string.Format(BaseSql, "");
                if (!string.IsNullOrEmpty(sql))
                {
                    // Empties the grid while the new query runs. The null-conditional covers the
                    // first call from the constructor, when no table exists yet.
                    DataTable?.Clear();
                    IsLoading = true;
                    BackgroundWorker bw = new BackgroundWorker();
                    // Runs on a worker thread. If the query throws, e.Result stays null, so the
                    // completion handler below leaves the cleared table in place.
                    bw.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            var dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result =dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Raised back on the thread that started the worker, so the bound DataTable
                    // and IsLoading are set there. IsLoading is reset whether or not a result
                    // arrived.
                    bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        if (e.Result != null)
                            DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        public void Search(string name)
        {
            try
            {
                // Single quotes are doubled so the text stays inside the SQL literal, for example
                // O'Neil becomes like '%O''Neil%'. A null name gives '%%', which matches every
                // non-null name.
                string whereSql = $"and t.name like '%{name?.Replace("'", "''")}%'";
                var sql = string.Format(BaseSql, whereSql);
                if (!string.IsNullOrEmpty(sql))
                {
                    DataTable?.Clear();
                    IsLoading = true;
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            var dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        if (e.Result != null)
                            DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            // The whole list is reloaded only when the dialog reports a save by returning true.
            TotalCostAddWindow window = new TotalCostAddWindow();
            if (window.ShowDialog() == true)
            {
                Query();
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Update()
        {
            if (Row != null)
            {
                // The dialog's view model gets the selected row's ID before it is shown. After a
                // successful save only that row is refreshed through UpdateRow, not the whole
                // list.
                TotalCostAddWindow window = new TotalCostAddWindow();
                (window.DataContext as TotalCostAddViewModel).Id = Converter.Convert<int>(Row["ID"].ToString());
                if (window.ShowDialog() == true)
                {
                    UpdateRow(Converter.Convert<int>(Row["ID"].ToString()));
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
            }
        }


        /// <summary>
        /// 删除记录
        /// </summary>
        public void Delete()
        {
            try
            {
                //获取需要删除的项
                var rows = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (rows.Count > 0)
                {
                    var res = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Data"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (res == MessageBoxResult.OK)
                    {
                        List<object> list = new List<object>();
                        List<DataRow> rlist = new List<DataRow>();
                        //循环获取需要删除的 表单数据
                        foreach (DataRow item in rows)
                        {
                            // Each selected row becomes an {"id": n} object, so the posted body
                            // looks like [{"id":5},{"id":9}].
                            Dictionary<string, long> pair = new Dictionary<string, long>();
                            pair.Add("id", Int64.Parse(item["ID"].ToString()));
                            list.Add(pair);
                            rlist.Add(item);
                        }
                        try
                        {

                            //调用服务接口
                            var str = JsonConvert.SerializeObject(list);
                            var result = DataRequest.Post<int?>("/fm/cost/deleteMergedCost", str, 300*1000); // 5分钟 设置接口等待时间
                            if (result.Status == "success")
                            {
                                Toast.Show(Language.Get("Lang.DeleteSuccess"));
                                // Rows are removed from the local table only after the server
                                // reports success. On failure the table is left untouched.
                                foreach (DataRow row in rlist)
                                {
                                    DataTable.Rows.Remove(row);
                                }
                                // ToTable creates a new table instance, and assigning it raises
                                // the DataTable change so the grid rebinds.
                                DataTable = DataTable.DefaultView.ToTable();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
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
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 分摊
        /// </summary>
        public void Distribution()
        {
            // With no current row the command silently does nothing.
            if (Row == null)
            {
                return;
            }
            CostSharingWindow window = new CostSharingWindow();
            (window.DataContext as CostSharingViewModel).CostNo = Row["NUM"].ToString();
            window.ShowDialog();
        }

        /// <summary>
        /// 判断中转单是否存在
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool QueryNum(string num)
        {
            // Quotes are doubled as in Search. The result is true when at least one
            // t_site_forwarding row has this batch number.
            string sql = $"select t.batch_num from t_site_forwarding t where t.batch_num='{num?.Replace("'", "''")}'";
            DataTable data = DataRequest.Query(sql);
            if (data.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 判断费用是否存在
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool IsExistNum(string num)
        {
            // Only the rows currently loaded are checked, comparing NUM text exactly. After a
            // Search this means only the filtered rows.
            var data = DataTable.AsEnumerable().Where(p => p["NUM"].ToString() == num);
            if (data.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新指定行
        /// </summary>
        /// <param name="id"></param>
        public void UpdateRow(int? id)
        {
            // A null id returns before any query is made.
            if (id == null)
                return;

            string whereSql = $"and t.id={id}";
            var sql = string.Format(BaseSql, whereSql);
            DataTable dt = DataTable.Clone();
            // Fetches just the one row through the id filter. IsSelectedDefaultTrue sets that
            // row's selection flag to true.
            dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue, true);
            DataRow dRow = dt?.Rows[0];

            // Copies the fetched values over every local row with the same ID, so the row changes
            // in place without a reload. Both tables come from the same BaseSql, so their columns
            // line up position by position.
            DataTable.Select($"[ID] = {id}").ToList().ForEach(r =>
            {
                r.ItemArray = dRow.ItemArray;
            });
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownLoadTemplate()
        {
            // The six template headers are the localized names used as Import's mapping keys, so a
            // filled template reads back into the same fields.
            var columns = new System.Collections.Generic.List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CostName"), "NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Money"), "AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.AmountTypes"), "TYPE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CostNo"), "NUM"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Permission.R_LabelConfig"), "MARK"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
            ExportUtils.DownloadTemplate(columns, Language.Get("Lang.TotalCostTemplate"));
        }

        /// <summary>
        /// 导入
        /// </summary>
        public void Import()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (dialog.ShowDialog() == true)
            {
                if (MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.ImportData"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // Maps each localized header in the sheet to a column name. ExcelToTable uses
                    // it to build a table with NAME, AMOUNT, TYPE, NUM, MARK and MEMO.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add(Language.Get("Lang.CostName"), "NAME");
                    dic.Add(Language.Get("Lang.Money"), "AMOUNT");
                    dic.Add(Language.Get("Lang.AmountTypes"), "TYPE");
                    dic.Add(Language.Get("Lang.CostNo"), "NUM");
                    dic.Add(Language.Get("Lang.Permission.R_LabelConfig"), "MARK");
                    dic.Add(Language.Get("Lang.Memo"), "MEMO");

                    DataTable dt = new DataTable();
                    dt = ExcelHelper.ExcelToTable(dialog.FileName, dic);
                    string message = "";
                    // Each row goes through the checks in order. The first failing check adds a
                    // line to message and skips the row, valid rows are posted one at a time, and
                    // a server failure stops all later rows while earlier posts stay saved.
                    foreach (DataRow item in dt.Rows)
                    {
                        var param = new
                        {
                            name = item["NAME"].ToString(),
                            amount = Converter.Convert<decimal>(item["AMOUNT"].ToString()),
                            type = item["TYPE"].ToString(),
                            num = item["NUM"].ToString(),
                            mark = item["MARK"].ToString(),
                            memo = item["MEMO"].ToString(),
                        };
                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.name)))
                        {
                            message += Language.Get("Lang.Alert.Required", "Lang.CostName");
                            message += "\r\n";
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.amount)))
                        {
                            message += Language.Get("Lang.Alert.Required", "Lang.Money");
                            message += "\r\n";
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.type)))
                        {
                            message += Language.Get("Lang.Alert.Required", "Lang.AmountTypes");
                            message += "\r\n";
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.num)))
                        {
                            message += Language.Get("Lang.Alert.Required", "Lang.CostNo");
                            continue;
                        }
                        // Amounts that convert to zero or less are rejected, for example "0" or
                        // "-5".
                        if (param.amount <= 0)
                        {
                            message += Language.Get("Lang.TheAmountCannotBeLessThan0");
                            message += "\r\n";
                            continue;
                        }
                        // Rows posted earlier in the same import are not in DataTable until the
                        // closing Query, so two rows with the same NUM in one file both pass this
                        // check.
                        if (IsExistNum(param.num))
                        {
                            message += Language.Get("Lang.Alert.Existed", "Lang.CostNo");
                            message += "\r\n";
                            continue;
                        }
                        // For rows whose type equals this literal, the cost number must also exist
                        // as a batch number in t_site_forwarding.
                        if (Converter.Convert<string>(param.type) == "站点转发")
                        {
                            if (!QueryNum(param.num))
                            {
                                message += Language.Get("Lang.Alert.NotExist", "Lang.CostNumber");
                                message += "\r\n";
                                continue;
                            }
                        }
                        // The anonymous object serializes with lowercase keys: name, amount, type,
                        // num, mark and memo.
                        var postJson = JsonConvert.SerializeObject(param);
                        var result = DataRequest.Post<int?>("/fm/cost/addMergedCost", postJson, 300 * 1000); // 5分钟 设置接口等待时间
                        if (result.Status == "success")
                        {
                        }
                        else
                        {
                            message += Language.Get("Lang.SaveFailed") + result.Message;
                            break;
                        }
                    }
                    // Any collected messages appear together in a text window. Otherwise a success
                    // toast is shown.
                    if (!string.IsNullOrEmpty(message))
                    {
                        TextWindow warningWindow = new TextWindow();
                        warningWindow.Text = message;
                        warningWindow.ShowDialog();
                    }
                    else
                    {
                        Toast.Show(Language.Get("Lang.ImportSuccess"));
                    }
                    // The list always reloads after an import, even one that stopped early, so
                    // rows that were saved appear.
                    Query();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="dg"></param>
        public void Export(System.Windows.Controls.DataGrid dg)
        {

            // A missing table or one without columns is refused. A table with columns but no rows
            // still goes on to export.
            if (DataTable == null || DataTable.Columns.Count == 0)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            // Ten columns: the six import fields plus creator, creation time, modifier and
            // modification time.
            var columns = new System.Collections.Generic.List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CostName"), "NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Money"), "AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.AmountTypes"), "TYPE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CostNo"), "NUM"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Permission.R_LabelConfig"), "MARK"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Created"), "CREATE_USER"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.CreateTime"), "CREATE_DATE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ModifiedPerson"), "MODIFY_USER"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ModifiedTime"), "MODIFY_DATE"));
            //调用导出窗口
            ExportWindow window = new ExportWindow();
            (window.DataContext as ExportViewModel).DataSouce = DataTable;
            (window.DataContext as ExportViewModel).Columns = columns;
            (window.DataContext as ExportViewModel).Name = Language.Get("Lang.TotalCost");
            // The export window is opened non-modally, so this method returns at once.
            window.Show();
        }
    }
}
