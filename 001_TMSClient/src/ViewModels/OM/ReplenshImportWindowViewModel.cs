/*
 * Holds a grid of replenishment rows in a DataTable, filled from an Excel file or by hand, and
 * posts the selected rows to the server. Init must run first, because Import, AddLine, DeleteLine
 * and Save all work on the table it builds. Save looks up each row's client, then queues one
 * request per row on a capped thread pool from a separate thread. SetResult writes each row's
 * status and message back on the UI thread. DownloadTemplate writes an empty workbook whose
 * headers are the captions Import maps, except Instructions.
 */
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
using TMS.Client.Model;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.OM
{

    class ReplenshImportWindowViewModel : NotificationObject
    {
        public DelegateCommand InitCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand ImportCommand { get; private set; }

        public DelegateCommand DownloadTemplateCommand { get; private set; }

        public DelegateCommand AddLineCommand { get; private set; }

        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// Save, Import and DeleteLine read the columns by the names Init gives them, so renaming a
        /// column in Init means changing those string keys too.
        /// </summary>
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                RaisePropertyChanged("DataList");
            }
        }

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

        private string _type;

        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        public ReplenshImportWindowViewModel()
        {
            this.InitCommand = new DelegateCommand(Init);
            this.SaveCommand = new DelegateCommand(Save);
            this.ImportCommand = new DelegateCommand(Import);
            this.AddLineCommand = new DelegateCommand(AddLine);
            this.DeleteLineCommand = new DelegateCommand(DeleteLine);
            this.DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);

        }

        /// <summary>
        /// Replaces any existing table. RunStatus gets 1 for success and 0 for failure from
        /// SetResult. Amount is text so Excel values copy in unchanged; Save converts it to double
        /// later.
        /// </summary>
        private void Init()
        {
            DataList = new DataTable();
            DataList.Columns.Add("IsSelected", typeof(bool));
            DataList.Columns.Add("RunStatus", typeof(int));
            DataList.Columns.Add("RunResult", typeof(string));
            DataList.Columns.Add("ClientName", typeof(string));
            DataList.Columns.Add("WaybillNumber", typeof(string));
            DataList.Columns.Add("Amount", typeof(string));
            DataList.Columns.Add("Weight", typeof(decimal));
            DataList.Columns.Add("Type", typeof(string));
            DataList.Columns.Add("Instructions", typeof(string));
        }

        /// <summary>
        /// Returns as soon as the worker thread starts; each row's outcome appears in RunStatus and
        /// RunResult as its request finishes.
        /// </summary>
        public void Save() {
            if (DataList == null) {
                return;
            }

            MessageBoxResult confirm = MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.Save"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (confirm == MessageBoxResult.OK)
            {
                // IsSelected is parsed from its text form, so every row needs a value there;
                // Import and AddLine both set one.
                var rows = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (rows.Count==0 || rows == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }
                try
                {
                    var thread = new Thread(() => {
                        // These calls change the process-wide pool, so at most three queued posts
                        // run at once, and every other pool user is affected as well.
                        ThreadPool.SetMinThreads(1, 1);
                        ThreadPool.SetMaxThreads(3,3);                        
                        // Every selected row must signal exactly once, or Wait below never
                        // returns. With 5 rows and one unknown client, that row signals at the
                        // lookup and the other 4 signal in their work item's finally.
                        var handler = new CountdownEvent(rows.Count);
                        foreach (var item in rows)
                        {
                            object[] args;
                            try
                            {
                                // Lookups run one after another on this thread before any post is
                                // queued. Quotes are doubled, so a name like O'Hara is matched as
                                // 'O''Hara'. A null result means no client has that name.
                                var client = DataRequest.QueryDictionary(string.Format("select * from t_client where name = '{0}'", item["ClientName"].ToString().Replace("'", "''")));
                                if (client == null)
                                {
                                    SetResult(item, 0, "Failed. Client name is not exsist");
                                    handler.Signal();
                                    continue;
                                }
                                // The client ID becomes customerid, and the manager name becomes
                                // the request's user field.
                                args = new object[] { Converter.Convert<int>(client["ID"]), Converter.Convert<string>(client["MANAGER_NAME"]) };
                            }
                            catch (Exception ex)
                            {
                                SetResult(item, 0, "Exception." + ex.Message);
                                handler.Signal();
                                continue;
                            }
                            ThreadPool.QueueUserWorkItem(new WaitCallback(r =>
                            {                               
                                var obj = r as object[];
                                try
                                {
                                    // Json.NET keeps these property names as written, so the body
                                    // looks like
                                    // {"customerid":12,"waybillnumber":...,"isRestorePrice":1}.
                                    // Weight is sent as text, and Amount becomes null if the text
                                    // does not convert.
                                    var command = new
                                    {
                                        customerid = Converter.Convert<int?>(obj[0]),
                                        waybillnumber = Converter.Convert<string>(item["WaybillNumber"]),
                                        amount = Converter.Convert<double?>(item["Amount"]),
                                        type = Converter.Convert<string>(item["Type"]),
                                        user = Converter.Convert<string>(obj[1]),
                                        remark = Converter.Convert<string>(item["Instructions"]),
                                        weigh = Converter.Convert<string>(item["Weight"]),
                                        isRestorePrice = 1,
                                    };
                                    // Returning here still runs the finally block, so the
                                    // countdown is signalled.
                                    if (command.type == null)
                                    {
                                        SetResult(item, 0, "Failed." + Language.Get("Lang.ReplenishmentType") + Language.Get("Lang.IsRequired"));

                                        return;
                                    }
                                    if (!command.amount.HasValue)
                                    {
                                        SetResult(item, 0, "Failed." + Language.Get("Lang.ReplenishmentAmount") + Language.Get("Lang.IsRequired"));

                                        return;
                                    }
                                    var data = JsonConvert.SerializeObject(command);
                                    var result = DataRequest.Post<string>("/charge/add", data, 5 * 60 * 1000, true);/*补款超时时间设为5分钟*/
                                    // Only the exact status "success" counts. Any other status
                                    // records the server's message on the row.
                                    if (result.Status == "success")
                                    {
                                        SetResult(item, 1, "Success.");
                                        
                                    }
                                    else
                                    {
                                        SetResult(item, 0, "Failed." + result.Message);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lock (DataList)
                                    {
                                        SetResult(item, 0, "Exception." + ex.Message);
                                    }
                                }
                                finally
                                {
                                    // Signals on success, on a validation return and after an
                                    // exception alike.
                                    handler.Signal();
                                }

                            }), args);
                        }
                        // Blocks only this worker thread; the UI stays responsive while it waits.
                        handler.Wait();
                    });
                    // A new Thread is a foreground thread by default, so the process stays alive
                    // until every request has finished.
                    thread.Start();
                }
                catch (Exception ex)
                {
                    // Catches only failures in creating or starting the thread. Exceptions inside
                    // it are handled per row above.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the calling pool thread waits until the UI thread
        /// has updated the bound row.
        /// </summary>
        private void SetResult(DataRow item, int status, string message)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                item["RunStatus"] = status;
                item["RunResult"] = message;
            }));
        }

        /// <summary>
        /// The dictionary maps each localized header caption in the sheet to a table column.
        /// Existing rows are cleared, values are copied as text, and IsSelected starts false, so
        /// nothing is saved until the user ticks a row. Weight is not read from the file.
        /// </summary>
        public void Import()
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "Excel文件|*.xls;*.xlsx";
            if (op.ShowDialog() == true)
            {
                var dic = new Dictionary<string, string>();
                dic.Add(Language.Get("Lang.Client"), "ClientName");
                dic.Add(Language.Get("Lang.WaybillNumber"), "WaybillNumber");
                dic.Add(Language.Get("Lang.ReplenishmentAmount"), "Amount");
                dic.Add(Language.Get("Lang.ReplenishmentType"), "Type");
                dic.Add(Language.Get("Lang.Instructions"), "Instructions");

                try
                {
                    var dataTable = ExcelHelper.ExcelToTable(op.FileName, dic, "");
                    DataList?.Clear();
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        var dr = DataList.NewRow();
                        dr["ClientName"] = dataTable.Rows[i]["ClientName"].ToString();
                        dr["WaybillNumber"] = dataTable.Rows[i]["WaybillNumber"].ToString();
                        dr["Amount"] = dataTable.Rows[i]["Amount"].ToString();
                        dr["Type"] = dataTable.Rows[i]["Type"].ToString();
                        dr["Instructions"] = dataTable.Rows[i]["Instructions"].ToString();
                        dr["IsSelected"] = false;
                        DataList.Rows.Add(dr);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                }
            }
        }

        /// <summary>
        /// The string "False" is converted by the DataTable to the boolean column type.
        /// </summary>
        public void AddLine()
        {
            var dr = DataList.NewRow();
            dr["IsSelected"] = "False";
            this.DataList.Rows.Add(dr);
            // Assigning a copy raises PropertyChanged, so the bound grid rebinds and shows the new
            // row. The copy follows the default view's current sort and filter.
            this.DataList = this.DataList.DefaultView.ToTable();
        }

        /// <summary>
        /// Matching rows are collected first because removing rows while enumerating DataTable.Rows
        /// throws. A true boolean prints as "True", which is the text compared here.
        /// </summary>
        public void DeleteLine()
        {
            var datas = new List<DataRow>();
            foreach (DataRow dr in DataList.Rows)
            {
                if (dr["IsSelected"].ToString().Equals("True"))
                {
                    datas.Add(dr);
                }
            }
            foreach (DataRow dr in datas)
            {
                DataList.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Offers four headers; Instructions is left out even though Import maps it.
        /// </summary>
        public void DownloadTemplate()
        {
            List<Export.ExcelGridTextColumn> columns = new List<Export.ExcelGridTextColumn>();

            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Client"), "ClientName"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WaybillNumber"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.ReplenishmentAmount"), "Amount"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.ReplenishmentType"), "Type"));

            ExportUtils.DownloadTemplate(columns, Language.Get("Lang.ReplenishBatchImportTemplate"));                      
        }
    }
}
