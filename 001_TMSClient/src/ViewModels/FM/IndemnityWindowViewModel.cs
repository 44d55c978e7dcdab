/*
 * Holds a grid of compensation lines, filled from an Excel workbook or by hand, and posts each
 * ticked line to the server as its own JSON request. Import and AddLine put rows into the shared
 * DataTable, and DeleteLine removes the ticked ones. Run sends the ticked rows in parallel on pool
 * threads and writes each outcome back into the RunStatus and RunResult columns of the same row.
 * Export writes the grid to Excel, and DownloadTemplate gives the user the blank workbook that
 * Import reads.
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
using System.Threading;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    class IndemnityWindowViewModel : NotificationObject
    {
        private DataTable _dataTable;
        private DataRowView _row;

        public DelegateCommand RunCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value;RaisePropertyChanged("Row"); }
        }

        public IndemnityWindowViewModel()
        {
            // Import, Run and Export all use these column names. RunStatus is 1 after import, 2
            // after a failed post and 3 after a successful one.
            DataTable = new DataTable();
            DataTable.Columns.Add("IsSelected", typeof(bool));
            DataTable.Columns.Add("WaybillNumber", typeof(string));
            DataTable.Columns.Add("IndemnityAmount", typeof(decimal));
            DataTable.Columns.Add("IndemnityType", typeof(string));
            DataTable.Columns.Add("Memo", typeof(string));
            DataTable.Columns.Add("RunStatus", typeof(int));
            DataTable.Columns.Add("RunResult", typeof(string));

            RunCommand = new DelegateCommand(Run);
            ExportCommand = new DelegateCommand(this.Export);
            ImportCommand = new DelegateCommand(Import);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
        }
        //执行
        public void Run()
        {
            if (this.DataTable == null)
            {
                return;
            }
            // Nothing is sent unless the user confirms with OK; Cancel leaves the table untouched.
            MessageBoxResult dr = MessageBox.Show(Utils.Language.Get("Lang.Alert.AreYouSure", "Lang.Indemnity"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (dr == MessageBoxResult.OK)
            {

                // IsSelected is read as text and parsed. Import and AddLine both set it, so their
                // rows parse as True or False.
                List<DataRow> rows = this.DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (rows.Count == 0 || rows == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
                else
                {
                    try
                    {
                        // The whole batch runs on a separate thread so the window stays responsive
                        // while it waits for every request. The surrounding catch only sees errors
                        // from creating or starting this thread, not errors from the posts.
                        Thread thread = new Thread(() =>
                        {
                            // These calls change the limits of the process-wide thread pool, not
                            // just this batch. They request a maximum of three worker threads and
                            // three completion-port threads.
                            ThreadPool.SetMinThreads(1, 1);
                            ThreadPool.SetMaxThreads(3, 3);
                            // The count starts at one per ticked row, and each work item signals
                            // once in its finally block. Wait below therefore returns only after
                            // every row has finished, whether it succeeded, failed or threw; with
                            // 5 rows the count goes 5, 4, 3, 2, 1, 0.
                            CountdownEvent countdown = new CountdownEvent(rows.Count);
                            foreach (DataRow row in rows)
                            {
                                // The waybill number is passed only as the work item's state
                                // argument. The body reads all of its values from the captured row
                                // instead.
                                string number = Converter.Convert<string>(row["WaybillNumber"]);
                                ThreadPool.QueueUserWorkItem(state =>
                                {
                                    try
                                    {
                                        // The property names of this anonymous object become the
                                        // JSON field names, e.g.
                                        // {"waybillNumber":"X1","indemnityAmount":12.5,"indemnityType":...,"memo":...}.
                                        var submit = new { waybillNumber = Converter.Convert<string>(row["WaybillNumber"]), indemnityAmount = Converter.Convert<decimal?>(row["IndemnityAmount"]), indemnityType = Converter.Convert<string>(row["IndemnityType"]), memo = Converter.Convert<string>(row["Memo"]) };
                                        String data = JsonConvert.SerializeObject(submit);
                                        // Each row is posted as its own request to
                                        // /fm/compensation.
                                        Result<string> result = DataRequest.Post<string>("/fm/compensation", data, 60000, true);
                                        lock (this.DataTable)
                                        {
                                            // Only the exact status text "success" counts as
                                            // success. Anything else, e.g. "fail", sets RunStatus
                                            // to 2 and puts result.Message into RunResult.
                                            if (result.Status == "success")
                                            {
                                                row["RunStatus"] = 3;
                                                row["RunResult"] = Language.Get("Lang.RunSuccess");
                                            }
                                            else
                                            {
                                                row["RunStatus"] = 2;
                                                row["RunResult"] = result.Message;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Every path that writes the row locks the table.
                                        lock (this.DataTable)
                                        {
                                            row["RunStatus"] = 2;
                                            row["RunResult"] = ex.Message;
                                        }
                                    }
                                    finally
                                    {
                                        // Signalling in finally keeps the count exact even when
                                        // the post throws. A missed signal would leave Wait
                                        // blocked forever.
                                        countdown.Signal();
                                    }
                                }, number);
                            }
                            // This blocks the background thread, not the UI thread, until every
                            // row is done, and then shows a single completion message.
                            countdown.Wait();
                            MessageBox.Show(Language.Get("Lang.RunCompelete"));
                        });
                        thread.Start();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
        //导出
        public void Export()
        {
            // Exports three columns: waybill number, amount and memo. Each localized header text
            // is paired with the DataTable column it reads.
            List<ExcelGridTextColumn> excelView = new List<ExcelGridTextColumn>();
            excelView.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WaybillNumber"));
            excelView.Add(new ExcelGridTextColumn(Language.Get("Lang.IndemnityAmount"), "IndemnityAmount"));
            excelView.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "Memo"));
            ExportUtils.ToExcel(this.DataTable, excelView, Language.Get("Lang.Indemnity"));
        }
        //导入
        public void Import()
        {
            // Import replaces the grid: it clears every current row before copying in the
            // workbook's rows.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                Dictionary<string, string> dictSource = new Dictionary<string, string>();
                dictSource.Add(Language.Get("Lang.WaybillNumber"), "WaybillNumber");
                dictSource.Add(Language.Get("Lang.IndemnityAmount"), "IndemnityAmount");
                dictSource.Add(Language.Get("Lang.IndemnityType"), "IndemnityType");
                dictSource.Add(Language.Get("Lang.Memo"), "Memo");
                // The keys are localized header texts, and the values are the column names the
                // loop below reads from dt1.
                DataTable dt1 = Utils.ExcelHelper.ExcelToTable(openFileDialog.FileName, dictSource);
                try
                {
                    this.DataTable?.Clear();
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        DataRow dataRow = this.DataTable.NewRow();
                        dataRow["WaybillNumber"] = dt1.Rows[i]["WaybillNumber"] == null ? "" : dt1.Rows[i]["WaybillNumber"].ToString();
                        // The amount is stored as text into a decimal column, so the DataTable
                        // converts it. A value that doesn't convert throws; the catch reports it,
                        // and rows already copied stay in the grid.
                        dataRow["IndemnityAmount"] = dt1.Rows[i]["IndemnityAmount"] == null ? "" : dt1.Rows[i]["IndemnityAmount"].ToString();
                        dataRow["IndemnityType"] = dt1.Rows[i]["IndemnityType"] == null ? "" : dt1.Rows[i]["IndemnityType"].ToString();
                        dataRow["Memo"] = dt1.Rows[i]["Memo"] == null ? "" : dt1.Rows[i]["Memo"].ToString();
                        // Imported rows start with RunStatus 1 and unticked, so Run sends nothing
                        // until the user ticks them.
                        dataRow["RunStatus"] = 1;
                        dataRow["IsSelected"] = false;
                        this.DataTable.Rows.Add(dataRow);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                }
            }
        }

        //添加行
        public void AddLine()
        {
            DataRow dr = this.DataTable.NewRow();
            // The text "False" is stored as false by the bool column, so Run and DeleteLine can
            // read the new row.
            dr["IsSelected"] = "False";
            this.DataTable.Rows.Add(dr);
            // Assigning a copy made from the default view gives DataTable a new instance. The
            // property change this raises lets the bound grid pick up the added row.
            this.DataTable = this.DataTable.DefaultView.ToTable();
        }
        //删除行
        public void DeleteLine()
        {
            // Ticked rows are gathered first and removed afterwards, because removing from Rows
            // while enumerating it throws. A row whose IsSelected prints as empty text is kept.
            List<DataRow> deleteList = new List<DataRow>();
            foreach (DataRow dr in this.DataTable.Rows)
            {
                if (dr["IsSelected"].ToString().Equals("True"))
                {
                    deleteList.Add(dr);
                }
            }

            foreach (DataRow row in deleteList)
            {
                this.DataTable.Rows.Remove(row);
            }
        }

        public void DownloadTemplate()
        {
            String fileName = $"{Language.Get("Lang.IndemnityTemplate")}";
            // The template is found by its localized name in the process's current directory and
            // handed to ExportUtils under the same name.
            String path = System.IO.Directory.GetCurrentDirectory() + $"\\{Language.Get("Lang.IndemnityTemplate")}";
            ExportUtils.DownloadTemplate(fileName, path);
        }

    }
}
