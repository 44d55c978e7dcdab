/*
 * A WPF view model that lets a user build a table of service-provider rows and submit the checked
 * ones to the server. The user can load the rows from an Excel sheet, add blank rows or remove
 * checked rows. Init must run first, because it creates DataList with the columns that every other
 * method reads or writes. Save works on a background thread: it looks up each checked row's name
 * in t_service_provider, posts the new ones through DataRequest, and writes RunStatus and
 * RunResult back into the row. DownloadTemplate exports a sheet whose header captions are the same
 * ones Import maps back to columns.
 */
using TMS.Client.Utils;
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using DataTable = System.Data.DataTable;

namespace TMS.Client.ViewModels.LC
{
    /// <summary>
    /// The Prism NotificationObject base supplies RaisePropertyChanged, which the DataList setter
    /// uses.
    /// </summary>
    class ServiceProviderImportViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// Each command wraps one method below and has no CanExecute delegate, so the view can
        /// always invoke it.
        /// </summary>
        public DelegateCommand InitCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }

        private DataTable _dataList;
        /// <summary>
        /// The setter notifies only when the whole table is replaced, which is why AddLine
        /// reassigns DataList after adding a row.
        /// </summary>
        public DataTable DataList
        {
            get { return _dataList; }
            set { _dataList = value; RaisePropertyChanged("DataList"); }
        }

        public ServiceProviderImportViewModel()
        {
            InitCommand = new DelegateCommand(() => { Init(); });

            ImportCommand = new DelegateCommand(() => { Import(); });

            AddLineCommand = new DelegateCommand(() => { AddLine(); });

            DeleteLineCommand = new DelegateCommand(() => { DeleteLine(); });

            DownloadTemplateCommand = new DelegateCommand(() => { DownloadTemplate(); });

            SaveCommand = new DelegateCommand(() => { Save(); });
        }

        private void Init()
        {
            // IsSelected marks the rows Save submits and DeleteLine removes. Save sets RunStatus
            // to 1 on success and to 0 on failure or a duplicate name, and puts the matching
            // localized text in RunResult.
            DataList = new DataTable();
            DataList.Columns.Add("IsSelected", typeof(bool));
            DataList.Columns.Add("RunStatus", typeof(int));
            DataList.Columns.Add("RunResult", typeof(string));
            DataList.Columns.Add("Name", typeof(string));
            DataList.Columns.Add("Account", typeof(string));
            DataList.Columns.Add("Password", typeof(string));
            DataList.Columns.Add("WebSite", typeof(string));
            DataList.Columns.Add("Address", typeof(string));
            DataList.Columns.Add("CooperationState", typeof(string));
            DataList.Columns.Add("Contact", typeof(string));
            DataList.Columns.Add("Phone", typeof(string));
            DataList.Columns.Add("Memo", typeof(string));
        }

        public void Save()
        {
            // Before Init there is no table, so Save does nothing.
            if (DataList == null)
            {
                return;
            }
            var result = MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.Save"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                // bool.Parse reads each row's IsSelected text, so every row needs a value there;
                // Import and AddLine both set one.
                var selected = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                // If no row is checked, a message is shown and nothing is submitted.
                if (selected.Count == 0 || selected == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }
                try
                {
                    // The outer thread lets Save return to the UI at once, while it dispatches one
                    // pool work item per new name and then waits for them.
                    Thread proceedingThread = new Thread(() =>
                    {
                        // These calls change the process-wide thread-pool limits, so they also
                        // apply to any other pool work in the application.
                        ThreadPool.SetMinThreads(1, 1);
                        ThreadPool.SetMaxThreads(3, 3);
                        // The count equals the number of checked rows. Each row signals exactly
                        // once, either in the existing-name branch or in the work item's finally,
                        // so Wait returns only after every row is settled.
                        CountdownEvent countdown = new CountdownEvent(selected.Count);
                        foreach (var item in selected)
                        {
                            //比对服务商
                            Dictionary<string, object> dic = DataRequest.QueryDictionary(string.Format("select * from t_service_provider where name= '{0}'", item["Name"].ToString().Replace("'", "''")));
                            // The name is put in the query with its single quotes doubled. A
                            // non-null result means a provider with that name already exists, so
                            // the row is marked failed with the existed message and is not posted.
                            if (dic != null)
                            {
                                // Rows are written from several threads, so every status write
                                // locks on the shared table.
                                lock (DataList)
                                {
                                    item["RunStatus"] = 0;
                                    item["RunResult"] = Language.Get("Lang.Alert.Existed", "Lang.Permission.R_ServiceProvider");
                                }
                                countdown.Signal();
                                continue;
                            }
                            ThreadPool.QueueUserWorkItem(p =>
                            {
                                try
                                {
                                    // A cell equal to the text AddLine uses as its default maps to
                                    // 1; any other text, including an empty cell, maps to 0.
                                    int enumState = (Converter.Convert<string>(item["CooperationState"]) == "合作" ? 1 : 0);
                                    var obj = new
                                    {
                                        name = Converter.Convert<string>(item["Name"]),
                                        account = Converter.Convert<string>(item["Account"]),
                                        passWord = Converter.Convert<string>(item["Password"]),
                                        webSite = Converter.Convert<string>(item["WebSite"]),
                                        address = Converter.Convert<string>(item["Address"]),
                                        contact = Converter.Convert<string>(item["Contact"]),
                                        phone = Converter.Convert<string>(item["Phone"]),
                                        cooperationState = enumState,
                                        memo = Converter.Convert<string>(item["Memo"])
                                    };

                                    // A blank name shows a message and leaves the row's status
                                    // untouched; the finally block below still signals the
                                    // countdown.
                                    if (string.IsNullOrWhiteSpace(obj.name))
                                    {
                                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ServiceProvider"));
                                        return;
                                    }
                                    string jsonParams = JsonConvert.SerializeObject(obj);
                                    var addResult = DataRequest.Post<int?>("/serviceProvider/add", jsonParams, 300000, true);
                                    lock (DataList)
                                    {
                                        // Only a Status of "success" counts as success; any other
                                        // status marks the row failed.
                                        if (addResult.Status == "success")
                                        {
                                            item["RunStatus"] = 1;
                                            item["RunResult"] = Language.Get("Lang.RunSuccess");
                                        }
                                        else
                                        {
                                            item["RunStatus"] = 0;
                                            item["RunResult"] = Language.Get("Lang.RunFailed");
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any exception while building or posting the row marks it
                                    // failed instead of ending the work item.
                                    lock (DataList)
                                    {
                                        item["RunStatus"] = 0;
                                        item["RunResult"] = Language.Get("Lang.RunFailed");
                                    }
                                }
                                finally
                                {
                                    countdown.Signal();
                                }

                            });//线程
                        }
                        // This blocks only the outer thread, not the UI, until every checked row
                        // has signalled.
                        countdown.Wait();
                    });//大线程
                    proceedingThread.Start();
                }
                catch (Exception ex)
                {
                    // This catches only errors raised while creating or starting the thread;
                    // errors inside it are handled per row above.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public void Import()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                // The keys are the same localized captions DownloadTemplate writes as headers, so
                // a filled-in template maps back to these column names.
                Dictionary<string, string> titlefields = new Dictionary<string, string>();
                titlefields.Add(Language.Get("Lang.Name"), "Name");
                titlefields.Add(Language.Get("Lang.Account"), "Account");
                titlefields.Add(Language.Get("Lang.PassWord"), "Password");
                titlefields.Add(Language.Get("Lang.Enum.WebSite"), "WebSite");
                titlefields.Add(Language.Get("Lang.Addr"), "Address");
                titlefields.Add(Language.Get("Lang.CooperationStatus"), "CooperationState");
                titlefields.Add(Language.Get("Lang.ContactsUser"), "Contact");
                titlefields.Add(Language.Get("Lang.ContactPhone"), "Phone");
                titlefields.Add(Language.Get("Lang.Memo"), "Memo");
                var tempTable = ExcelHelper.ExcelToTable(openFileDialog.FileName, titlefields, "");
                try
                {
                    // Existing rows are cleared first, so an import replaces the grid's contents
                    // rather than appending to them.
                    DataList?.Clear();
                    for (int i = 0; i < tempTable.Rows.Count; i++)
                    {
                        DataRow dr = DataList.NewRow();
                        // ToString turns a DBNull cell into an empty string, so empty spreadsheet
                        // cells arrive as "".
                        dr["Name"] = tempTable.Rows[i]["Name"].ToString();
                        dr["Account"] = tempTable.Rows[i]["Account"].ToString();
                        dr["Password"] = tempTable.Rows[i]["Password"].ToString();
                        dr["WebSite"] = tempTable.Rows[i]["WebSite"].ToString();
                        dr["Address"] = tempTable.Rows[i]["Address"].ToString();
                        dr["CooperationState"] = tempTable.Rows[i]["CooperationState"].ToString();
                        dr["Contact"] = tempTable.Rows[i]["Contact"].ToString();
                        dr["Phone"] = tempTable.Rows[i]["Phone"].ToString();
                        dr["Memo"] = tempTable.Rows[i]["Memo"].ToString();
                        // Imported rows start unchecked, so nothing is submitted until the user
                        // ticks it, and Save's bool.Parse always finds a value.
                        dr["IsSelected"] = false;

                        DataList.Rows.Add(dr);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + e.Message);
                }
            }
        }

        public void AddLine()
        {
            DataRow dr = DataList.NewRow();
            // The text "False" is converted into the bool column. New rows default to the
            // cooperating state, which Save turns into 1.
            dr["IsSelected"] = "False";
            dr["CooperationState"] = "合作";
            DataList.Rows.Add(dr);
            // DefaultView.ToTable copies the rows into a new table, and assigning it through the
            // setter raises the change notification so the grid rebinds.
            DataList = DataList.DefaultView.ToTable();
        }

        public void DeleteLine()
        {
            // Matching rows are collected first because removing rows from Rows while enumerating
            // it throws.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow dr in DataList.Rows)
            {
                // A checked bool cell prints as "True", so only checked rows match.
                if (dr["IsSelected"].ToString().Equals("True"))
                    rows.Add(dr);
            }
            foreach (DataRow item in rows)
            {
                DataList.Rows.Remove(item);
            }
        }

        public void DownloadTemplate()
        {
            // The captions match the ones Import maps, so the downloaded sheet can be filled in
            // and imported again.
            var titlefields = new List<ExcelGridTextColumn>
            {
                new ExcelGridTextColumn(Language.Get("Lang.Name"), "Name"),
                new ExcelGridTextColumn(Language.Get("Lang.Account"),"Account"),
                new ExcelGridTextColumn(Language.Get("Lang.PassWord"),"Password"),
                new ExcelGridTextColumn(Language.Get("Lang.Enum.WebSite"),"Website"),
                new ExcelGridTextColumn(Language.Get("Lang.Addr"),"Address"),
                new ExcelGridTextColumn(Language.Get("Lang.CooperationStatus"),"CooperationState"),
                new ExcelGridTextColumn(Language.Get("Lang.ContactsUser"),"Contact"),
                new ExcelGridTextColumn(Language.Get("Lang.ContactPhone"),"Phone"),
                new ExcelGridTextColumn(Language.Get("Lang.Memo"),"Memo"),
            };
            ExportUtils.DownloadTemplate(titlefields, Language.Get("Lang.ServiceProviderTemplate"));
        }
    }
}
