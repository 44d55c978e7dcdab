/*
 * A WPF view model that lists report dictionary entries (id, name, SQL), saves or deletes them
 * through server posts, and runs an entry's SQL to preview its rows. Query fills Data and clears
 * Result, and Create puts an unsaved row at the top of Data. Save, Delete and Run all act on Row,
 * which this class never assigns itself. Save sends Row to an add or update endpoint depending on
 * whether it has an ID. Run shows its output in Result only when that output has NAME and VALUE
 * columns.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TMS.Client.Utils;
using System.Windows;
using Controls;

namespace TMS.Client.ViewModels {
    public class IsVolumetric
    {
        public bool VOLUMETRIC { get; set; }
        public decimal? WEIGHT { get; set; }
    }

    public class ReportDictionaryViewModel : NotificationObject
    {
        /// <summary>
        /// Create sets this to 0 after inserting at the top of Data, so a bound list can move its
        /// selection onto the new row.
        /// </summary>
        private int _selectedIndex = 0;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged(nameof(SelectedIndex));
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// 选中行
        /// </summary>
        public DelegateCommand SelectedCommand { get; private set; }

        public DelegateCommand CreateCommand { get; private set; }

        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }
        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand RefreshCommand { get; private set; }

        public DelegateCommand RunCommand { get; private set; }

        /// <summary>
        /// 报表数据
        /// </summary>
        private DataTable ReportDataTable { get; set; }
        private DataTable ReportVariableDataTable { get; set; }
        

        private DataTable _data;
        /// <summary>
        /// Holds the dictionary list loaded by Query; Create and Delete change its rows in place
        /// instead of reloading it.
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged(nameof(Data));
            }
        }
        private DataTable _result;
        /// <summary>
        /// Holds the output of running the selected entry's SQL; Run assigns it only after the
        /// output has passed the column checks.
        /// </summary>
        public DataTable Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged(nameof(Row));
            }
        }
        /// <summary>
        /// Each command is built without a can-execute check, so every command stays enabled and
        /// each handler checks its own preconditions.
        /// </summary>
        public ReportDictionaryViewModel()
        {
            QueryCommand = new DelegateCommand(new Action(Query));
            SelectedCommand = new DelegateCommand(new Action(Selected));
            CreateCommand = new DelegateCommand(new Action(Create));
            SaveCommand = new DelegateCommand(new Action(Save));
            DeleteCommand = new DelegateCommand(new Action(Delete));
            RefreshCommand = new DelegateCommand(new Action(Refresh));
            RunCommand = new DelegateCommand(new Action(Run));
        }

        /// <summary>
        /// The rows of the old tables are cleared before Data is reassigned, so the list and the
        /// preview are already empty if DataRequest.Query throws.
        /// </summary>
        public void Query()
        {
            if (this.Data != null)
            {
                this.Data.Rows.Clear();
            }
            if (Result != null)
            {
                Result.Rows.Clear();
            }

            string sql = @"select t.id,t.name,t.sql from t_report_dictionary t";
            this.Data = DataRequest.Query(sql);
        }

        /// <summary>
        /// Clears the preview so rows produced by the previously selected entry are not shown next
        /// to a different entry.
        /// </summary>
        public void Selected()
        {
            if (Result != null)
            {
                Result.Rows.Clear();
            }
        }

        /// <summary>
        /// Nothing happens when no row is selected or the entry's SQL is empty; otherwise any
        /// earlier preview is cleared first.
        /// </summary>
        public void Run()
        {
            try
            {
                if (Row != null)
                {
                    if (Result != null)
                    {
                        Result.Rows.Clear();
                    }
                    string Fsql = Converter.Convert<string>(Row["SQL"]);
                    if (!String.IsNullOrEmpty(Fsql))
                    {
                        DataTable dt = DataRequest.Query(Fsql);
                        // IndexOf returns -1 for a missing column. For example, a query that
                        // selects only NAME passes this check, fails the VALUE check and leaves
                        // Result empty.
                        if (dt.Columns.IndexOf("NAME") < 0)
                        {
                            MessageBox.Show("Column 'name' require");
                            return;
                        }
                        if (dt.Columns.IndexOf("VALUE") < 0)
                        {
                            MessageBox.Show("Column 'value' require");
                            return;
                        }
                        Result = dt;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors thrown by the query, including SQL errors, are shown as a message, and
                // the preview stays cleared.
                MessageBox.Show(ex.Message);
            }
        }

        public void Save()
        {
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseSelectedOne"));
            }
            else
            {
                var form = new
                {
                    id = Converter.Convert<int?>(Row["ID"]),
                    name = Converter.Convert<string>(Row["NAME"]),
                    sql = Converter.Convert<string>(Row["SQL"]),
                };

                // Only the name is required; an entry with an empty SQL text can still be saved.
                if (String.IsNullOrEmpty(form.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                }
                else
                {
                    string json = JsonConvert.SerializeObject(form);

                    // A null ID marks a row made by Create that the server has not yet stored, so
                    // it goes to the add endpoint.
                    if (!form.id.HasValue)
                    {
                        var result = DataRequest.Post<int?>($"/report/dictionary/add", json, 60 * 1000, true);

                        if (result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            try
                            {
                                // The ID returned by the server is written back into the row, so
                                // saving the same row again goes to update instead of adding a
                                // duplicate. If writing into the row fails, the whole list is
                                // reloaded instead.
                                Row.Row["ID"] = result.Data;
                                Row.Row["NAME"] = form.name;
                                Row.Row["SQL"] = form.sql;
                            }
                            catch (Exception)
                            {
                                Query();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                        }
                    }
                    else
                    {
                        // An existing entry keeps its ID, so only the name and SQL are copied back
                        // into the row after a successful update.
                        var result = DataRequest.Post<int?>($"/report/dictionary/update", json, 60 * 1000, true);
                        if (result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            try
                            {
                                Row.Row["NAME"] = form.name;
                                Row.Row["SQL"] = form.sql;
                            }
                            catch (Exception)
                            {
                                Query();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Query runs first when no list is loaded yet; the second check stops here if Data is
        /// still null afterwards.
        /// </summary>
        public void Create()
        {
            if (this.Data == null) Query();
            if (this.Data == null) return;
            System.Data.DataRow row = this.Data.NewRow();
            row["NAME"] = Language.Get("Lang.NewItem");
            // The new row has a placeholder name and no ID, so Save will post it as an addition
            // and Delete will drop it locally.
            this.Data.Rows.InsertAt(row, 0);
            SelectedIndex = 0;
        }

        public void Delete()
        {
            // With nothing selected, Delete does nothing and shows no message.
            if (Row == null)
            {
            }
            else
            {
                int? ID = Converter.Convert<int?>(Row["ID"]);
                // A row that was never saved is removed from Data right away, with no confirmation
                // and no server call.
                if (ID == null)
                {
                    Data.Rows.Remove(Row.Row);
                }
                else
                {
                    MessageBoxResult result = MessageBox.Show(
                        Language.Get("Lang.Tips.ConfirmDelete"),
                        Language.Get("Lang.Title.Alert"),
                        MessageBoxButton.OKCancel,
                        MessageBoxImage.Question
                    );
                    // Choosing Cancel leaves both the server and the list unchanged.
                    if (result == MessageBoxResult.OK)
                    {
                        var form = new { ID = ID };
                        string json = JsonConvert.SerializeObject(form);

                        var _result = DataRequest.Post<int?>($"/report/dictionary/delete", json, 1000 * 60, true);

                        if (_result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                            // The list is reloaded from the database after a delete instead of the
                            // row being removed locally.
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + _result.Message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refresh has the same effect as Query: it clears the list and the preview and then
        /// reloads the list.
        /// </summary>
        public void Refresh()
        {
            this.Query();
        }        
    }
}
