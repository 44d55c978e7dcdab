/*
 * Drives a list of organizations. Query loads up to 5000 rows into DataTable on a
 * BackgroundWorker. Add, Update and Delete open the input dialog or post deletions, then reload
 * through Query when something changed. Rows carry an IsSelected column that IsSelectAll writes
 * and Delete reads. Update instead works on Row, the current row. IsLoading stays true from the
 * start of a load until the worker finishes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels
{
    public class OrganizationListViewModel : NotificationObject
    {
        private bool _isLoading = false;
        /// <summary>
        /// Replaced as a whole each time a background load completes.
        /// </summary>
        private DataTable _dataTable;
        private DataRowView _row;
        private Visibility _menuVisible;
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        /// <summary>
        /// The nullable value lets a select-all box show a third, indeterminate state as null.
        /// </summary>
        private bool? _IsSelectAll = false;

        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }
        /// <summary>
        /// Setting true or false writes that value into every row's IsSelected. Setting null only
        /// stores the value and leaves each row's check as it was. With no table loaded yet, the
        /// value is only stored.
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow row in DataTable.Rows)
                    {
                        row["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }
        public Visibility MenuVisible
        {
            get { return _menuVisible; }
            set { _menuVisible = value; RaisePropertyChanged("MenuVisible"); }
        }
        /// <summary>
        /// Loading starts at construction, before the commands are assigned. The query itself runs
        /// on the worker, so the constructor returns without waiting for the data.
        /// </summary>
        public OrganizationListViewModel()
        {
            Query();
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(Update);
        }

        public void Query()
        {
            try
            {
                // The inner query sorts first and rownum is applied outside it, so this takes the
                // newest 5000 rows.
                string sql = @"
                                select * from (
                                select
	                                o.id,
	                                o.name,
	                                o.alias,
	                                o.type,
	                                o.address,
	                                o.contact,
	                                o.phone,
                                    o.status,
	                                o.memo
                                from
	                                t_organization o   
                                   order by o.create_date desc
                                ) where rownum <= 5000
                            ";
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    // Runs on a worker thread. If the query throws, the exception is caught here,
                    // e.Result stays null, and the completed handler then sets DataTable to null.
                    worker.DoWork += (sender, e) => {
                        try
                        {
                            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // BackgroundWorker raises this handler on the thread that started it, so
                    // DataTable and IsLoading change there. IsLoading returns to false whether or
                    // not the load succeeded.
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // The grid's table is cleared and IsLoading raised on the thread that starts
                    // the worker.
                    DataTable?.Clear();
                    IsLoading = true;
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens the input window modally and reloads only when ShowDialog returns true, which
        /// happens when the dialog set DialogResult to true. Cancelling or closing the dialog
        /// leaves the list as it is.
        /// </summary>
        public void Add()
        {
            try
            {
                OrganizationInputWindow organizationInputWindow = new OrganizationInputWindow();
                bool? isSaved = organizationInputWindow.ShowDialog();
                if (isSaved == true)
                {
                    Query();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Edits the current row: that row's ID is handed to the dialog's view model before the
        /// dialog opens. With no current row, a prompt is shown and no dialog opens.
        /// </summary>
        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                try
                {
                    // The cast below requires the window's DataContext to be an
                    // OrganizationInputViewModel. Id is set before ShowDialog so it is in place
                    // when the dialog loads.
                    OrganizationInputWindow organizationInputWindow = new OrganizationInputWindow();
                    (organizationInputWindow.DataContext as OrganizationInputViewModel).Id = id;
                    bool? isSaved = organizationInputWindow.ShowDialog();
                    if (isSaved == true)
                    {
                        Query();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        /// <summary>
        /// Collects the ID of every checked row, asks for confirmation, and posts the IDs as a JSON
        /// array of {"id": n} objects. For example, checking rows with IDs 3 and 7 sends
        /// [{"id":3},{"id":7}]. Nothing is sent when no row is checked or the user cancels. A
        /// success reloads the list; a failure shows the server's message.
        /// </summary>
        public void Delete()
        {
            try
            {
                // bool.Parse needs each IsSelected cell's text to be True or False. Any other
                // value throws, and the outer catch shows the error.
                List<string> Ids = DataTable.AsEnumerable()
                    .Where(i => bool.Parse(i["IsSelected"].ToString()))
                    .Select(i => i["ID"].ToString()).ToList();
                if (Ids.Count > 0)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Organization"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        List<object> data = new List<object>();
                        foreach (var item in Ids)
                        {
                            Dictionary<string, long> dic = new Dictionary<string, long>();
                            // Each ID is parsed to a long so that the JSON carries numbers rather
                            // than strings.
                            dic.Add("id", long.Parse(item.ToString()));
                            data.Add(dic);
                        }
                        try
                        {
                            string jsonStr = JsonConvert.SerializeObject(data);
                            Result<int?> result = DataRequest.Post<int?>("/organization/delete", jsonStr, 60000, true);
                            if (result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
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
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
