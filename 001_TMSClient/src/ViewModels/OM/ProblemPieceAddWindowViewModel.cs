/*
 * Edits a grid of problem pieces and submits them: rows come from an Excel import or from manual
 * AddLine, and Save posts each selected row to /orderAbnormal/add. InitCommand must run first,
 * because it creates DataList with the columns that every other command reads and writes. Save
 * works on a background thread and writes each row's outcome back into RunStatus and RunResult.
 * The column names in Init, Import and DownloadTemplate must match, so that a filled-in template
 * imports into the same columns.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Threading;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.OM
{
    /// <summary>
    /// View model behind the problem-piece add window; its state is the DataList table plus the
    /// bound Row, and each DelegateCommand maps to one method.
    /// </summary>
    class ProblemPieceAddWindowViewModel : NotificationObject
    {
        #region 参数

        public DelegateCommand InitCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        /// <summary>
        /// Shared by every command and also used as the lock object when worker threads write
        /// results into rows.
        /// </summary>
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                this.RaisePropertyChanged("DataList");
            }
        }

        /// <summary>
        /// Holds the view's current row; none of the commands shown read it.
        /// </summary>
        DataRowView _row;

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

        /// <summary>
        /// Commands are created here, but the table itself is built only when InitCommand runs.
        /// </summary>
        public ProblemPieceAddWindowViewModel()
        {
            InitCommand = new DelegateCommand(Init);
            SaveCommand = new DelegateCommand(Save);
            ImportCommand = new DelegateCommand(Import);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
        }

        /// <summary>
        /// Replaces any existing table with a new empty one; IsSelected is a bool column that Save
        /// and DeleteLine filter on, and RunStatus and RunResult are filled only by Save.
        /// </summary>
        void Init()
        {
            DataList = new DataTable();
            DataList.Columns.Add("IsSelected", typeof(bool));
            // Save writes 1 here for success and 0 for failure or exception.
            DataList.Columns.Add("RunStatus", typeof(int));
            DataList.Columns.Add("RunResult", typeof(string));
            DataList.Columns.Add("WaybillNum", typeof(string));
            DataList.Columns.Add("ScaleWeight", typeof(double));
            DataList.Columns.Add("Length", typeof(double));
            DataList.Columns.Add("Width", typeof(double));
            DataList.Columns.Add("Height", typeof(double));
            DataList.Columns.Add("Description", typeof(string));
            DataList.Columns.Add("Amount", typeof(double));
            DataList.Columns.Add("Memo1", typeof(string));
            DataList.Columns.Add("Memo2", typeof(string));
            DataList.Columns.Add("Memo3", typeof(string));
            DataList.Columns.Add("Memo4", typeof(string));
            DataList.Columns.Add("Memo5", typeof(string));
            DataList.Columns.Add("Status", typeof(string));
            DataList.Columns.Add("Type", typeof(string));
        }

        /// <summary>
        /// 保存异常件
        /// </summary>
        public void Save()
        {
            // Returns silently if Init has not run yet.
            if (DataList == null)
            {
                return;
            }
            // Only rows whose IsSelected text parses as true are submitted.
            var list = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            if (list.Count == 0 || list == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
            // Nothing is sent unless the user confirms with OK.
            var result = MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.Save"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                try
                {
                    // A dedicated thread does the waiting so the UI thread returns at once; rows
                    // show their results as the workers finish.
                    new Thread(() =>
                        {
                            // These limits apply to the whole process's thread pool, which bounds
                            // how many rows are posted at the same time.
                            ThreadPool.SetMinThreads(1, 1);
                            ThreadPool.SetMaxThreads(3, 3);
                            // Counts one per selected row; with 4 rows, Wait below returns only
                            // after four Signal calls.
                            CountdownEvent handler = new CountdownEvent(list.Count);
                            foreach (DataRow item in list)
                            {
                                string count = "";
                                ThreadPool.QueueUserWorkItem(way =>
                                    {
                                        try
                                        {
                                            // Field names of this anonymous object become the JSON
                                            // property names sent to the server; nullable doubles
                                            // let empty cells serialize as null.
                                            var model = new
                                            {
                                                waybillNum = Converter.Convert<string>(item["WaybillNum"]),
                                                scaleWeight = Converter.Convert<double?>(item["ScaleWeight"]),
                                                length = Converter.Convert<double?>(item["Length"]),
                                                width = Converter.Convert<double?>(item["Width"]),
                                                height = Converter.Convert<double?>(item["Height"]),
                                                description = Converter.Convert<string>(item["Description"]),
                                                amount = Converter.Convert<double?>(item["Amount"]),
                                                memo1 = Converter.Convert<string>(item["Memo1"]),
                                                memo2 = Converter.Convert<string>(item["Memo2"]),
                                                memo3 = Converter.Convert<string>(item["Memo3"]),
                                                memo4 = Converter.Convert<string>(item["Memo4"]),
                                                memo5 = Converter.Convert<string>(item["Memo5"]),
                                                status = Converter.Convert<string>(item["Status"]),
                                                type = Converter.Convert<string>(item["Type"])
                                            };
                                            var body = JsonConvert.SerializeObject(model);
                                            // The 300000 argument is passed through to
                                            // DataRequest.Post unchanged.
                                            var response = DataRequest.Post<string>("/orderAbnormal/add", body, 300000, true);
                                            // Writes to the shared DataTable are serialized on
                                            // DataList, because several pool threads may finish at
                                            // the same time.
                                            lock (DataList)
                                            {
                                                // Only the exact status "success" counts as success;
                                                // anything else stores the server message after
                                                // "Failed.".
                                                if (response.Status == "success")
                                                {
                                                    item["RunStatus"] = 1;
                                                    item["RunResult"] = "Success.";
                                                }
                                                else
                                                {
                                                    item["RunStatus"] = 0;
                                                    item["RunResult"] = "Failed." + response.Message;
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // Network or conversion errors are recorded on the row
                                            // itself, so one bad row does not stop the others.
                                            lock (DataList)
                                            {
                                                item["RunStatus"] = 0;
                                                item["RunResult"] = "Exception." + e.Message;
                                            }
                                        }
                                        finally
                                        {
                                            // Signalling in finally makes sure every work item
                                            // counts down whether it succeeded, failed or threw,
                                            // so Wait cannot hang on a failed row.
                                            handler.Signal();
                                        }
                                    }, count);
                            }
                            // Blocks only the background thread until all queued rows are done.
                            handler.Wait();
                        }).Start();
                }
                catch (Exception e)
                {
                    // Work-item errors are handled per row, so this catch only sees failures to
                    // create or start the thread.
                    MessageBox.Show(e.Message);
                }
            }
        }


        /// <summary>
        /// 导入异常件
        /// </summary>
        public void Import()
        {
            // Accepts both .xls and .xlsx files; cancelling the dialog leaves the grid unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                // Maps each localized column header in the sheet to the internal column name,
                // using the same pairs that DownloadTemplate writes.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(Language.Get("Lang.WaybillNumber"), "WaybillNum");
                dictionary.Add(Language.Get("Lang.Weighing"), "ScaleWeight");
                dictionary.Add(Language.Get("Lang.Length"), "Length");
                dictionary.Add(Language.Get("Lang.Width"), "Width");
                dictionary.Add(Language.Get("Lang.Height"), "Height");
                dictionary.Add(Language.Get("Lang.QuestionDescription"), "Description");
                dictionary.Add(Language.Get("Lang.Money"), "Amount");
                dictionary.Add(Language.Get("Lang.Memo1"), "Memo1");
                dictionary.Add(Language.Get("Lang.Memo2"), "Memo2");
                dictionary.Add(Language.Get("Lang.Memo3"), "Memo3");
                dictionary.Add(Language.Get("Lang.Memo4"), "Memo4");
                dictionary.Add(Language.Get("Lang.Memo5"), "Memo5");
                dictionary.Add(Language.Get("Lang.State"), "Status");
                dictionary.Add(Language.Get("Lang.Types"), "Type");
                // The conversion runs before the try block, so its errors are not caught by the
                // handler below.
                DataTable data = ExcelHelper.ExcelToTable(openFileDialog.FileName, dictionary, "");
                try
                {
                    // Existing rows are cleared first, so an import replaces the grid rather than
                    // adding to it.
                    var temp = DataList;
                    if (temp != null)
                    {
                        temp.Clear();
                    }
                    for (int i = 0; i < data.Rows.Count; i++)
                    {
                        // Each imported row is copied field by field into a new row of DataList,
                        // converting the numeric columns to nullable doubles.
                        DataRow row = DataList.NewRow();
                        row["WaybillNum"] = Converter.Convert<string>(data.Rows[i]["WaybillNum"]);
                        row["ScaleWeight"] = Converter.Convert<double?>(data.Rows[i]["ScaleWeight"]);
                        row["Length"] = Converter.Convert<double?>(data.Rows[i]["Length"]);
                        row["Width"] = Converter.Convert<double?>(data.Rows[i]["Width"]);
                        row["Height"] = Converter.Convert<double?>(data.Rows[i]["Height"]);
                        row["Description"] = Converter.Convert<string>(data.Rows[i]["Description"]);
                        row["Amount"] = Converter.Convert<double?>(data.Rows[i]["Amount"]);
                        row["Memo1"] = Converter.Convert<string>(data.Rows[i]["Memo1"]);
                        row["Memo2"] = Converter.Convert<string>(data.Rows[i]["Memo2"]);
                        row["Memo3"] = Converter.Convert<string>(data.Rows[i]["Memo3"]);
                        row["Memo4"] = Converter.Convert<string>(data.Rows[i]["Memo4"]);
                        row["Memo5"] = Converter.Convert<string>(data.Rows[i]["Memo5"]);
                        row["Status"] = Converter.Convert<string>(data.Rows[i]["Status"]);
                        row["Type"] = Converter.Convert<string>(data.Rows[i]["Type"]);
                        // Imported rows start unselected, so the user must check them before
                        // saving.
                        row["IsSelected"] = false;
                        DataList.Rows.Add(row);
                    }
                }
                catch (Exception e)
                {
                    // Conversion errors are shown with the localized Excel-error prefix; rows
                    // added before the failing one stay in the grid.
                    MessageBox.Show(Language.Get("Lang.ExcelError")+e.Message);
                }
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void AddLine()
        {
            // The new row has every field empty except IsSelected, which gets the text "False" for
            // the bool column.
            DataRow row = DataList.NewRow();
            row["IsSelected"] = "False";
            DataList.Rows.Add(row);
            // Reassigning a copy made from the default view gives the binding a new table
            // instance, which raises the change notification so the grid shows the added row.
            DataList = DataList.DefaultView.ToTable();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void DeleteLine()
        {
            // Rows are collected first, because removing from Rows while enumerating it would
            // throw.
            List<DataRow> deletedItems = new List<DataRow>();
            foreach (DataRow row in DataList.Rows)
            {
                // A bool true prints as "True", so only checked rows match; rows with an empty
                // IsSelected are kept.
                if (row["IsSelected"].ToString().Equals("True"))
                    deletedItems.Add(row);
            }

            foreach (DataRow row in deletedItems)
            {
                // Remove takes the row out of the table directly instead of marking it deleted.
                DataList.Rows.Remove(row);
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownloadTemplate()
        {
            // Uses the same header-to-column pairs as Import, so a filled-in template maps back
            // onto the grid's columns.
            List<ExcelGridTextColumn> columnList = new List<ExcelGridTextColumn>();
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WaybillNum"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Weighing"), "ScaleWeight"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Length"), "Length"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Width"), "Width"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Height"), "Height"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.QuestionDescription"), "Description"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Money"), "Amount"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo1"), "Memo1"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo2"), "Memo2"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo3"), "Memo3"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo4"), "Memo4"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo5"), "Memo5"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.State"), "Status"));
            columnList.Add(new ExcelGridTextColumn(Language.Get("Lang.Types"), "Type"));
            // Hands the column list and the localized template name to ExportUtils, which produces
            // the template file.
            ExportUtils.DownloadTemplate(columnList, Language.Get("Lang.ProblemPiecesTemplate"));
        }
    }
}
