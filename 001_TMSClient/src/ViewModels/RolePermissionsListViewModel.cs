/*
 * Drives the role list. Query loads roles into DataTable on a BackgroundWorker, and Add, update,
 * SettingPerm and Delete open dialogs or post deletions, reloading when a dialog reports a save.
 * Rows carry an IsSelected column that IsSelectAll writes and that SettingPerm and Delete read.
 * update works on Row, the current row. SettingPerm passes exactly one checked role's id to the
 * permission window. update passes the current row's ID to RolePermissionsEditViewModel, whose
 * Query and update then load and save that role.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.Views.CF;
namespace TMS.Client.ViewModels
{
    public class RolePermissionsListViewModel:NotificationObject
    {
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Replaced as a whole by each completed load and cleared before a new one starts.
        /// </summary>
        DataTable _dataTable;

        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }


        DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }

        /// <summary>
        /// Null means the indeterminate state; setting it leaves every row's check unchanged.
        /// </summary>
        private bool? _IsSelectAll = false;
        /// <summary>
        /// Setting true or false copies the value into every row's IsSelected. With no table
        /// loaded, the value is only stored.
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
        /// <summary>
        /// Query runs before the commands are created. It returns once the worker has started, not
        /// when the data arrives.
        /// </summary>
        public RolePermissionsListViewModel()
        {
            Query();
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(update);
            SettingCommand = new DelegateCommand(SettingPerm);
        }

        public void Query()
        {
            try
            {
                // Sorting inside the subquery before the outer rownum filter is what limits the
                // result to the 5000 most recently created roles. The where 1 = 1 condition
                // filters nothing.
                string sql = @" select * from
                               (
                                select
	                                t . id,
	                                t . name,
	                                t .description,
	                                t .create_user,
	                                t .create_date,
	                                t .modify_user,
	                                t .modify_date
                                from
	                                t_role t   
                                    where 1 = 1  order by t.create_date desc
                                            )  where rownum<=5000                          
                            ";
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += (sender, e) => {
                        try
                        {
                            // This runs on the worker thread. If the query fails, DataTable ends
                            // up null after completion, and Delete would then throw.
                            IsLoading = true;
                            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Raised on the thread that started the worker. IsLoading returns to false
                    // even when the load failed and e.Result is null.
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    DataTable?.Clear();
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Hands Id 0 to the add dialog's view model before the dialog opens, and reloads only when
        /// ShowDialog returns true.
        /// </summary>
        public void Add()
        {
            try
            {
                RolePermissionsAddWindow rolePermissionsAddWindow = new RolePermissionsAddWindow();
                (rolePermissionsAddWindow.DataContext as RolePermissionsAddViewModel).Id = 0;
                bool? isSaved = rolePermissionsAddWindow.ShowDialog();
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
        /// Opens the edit dialog for the current row. The dialog's view model gets the row's ID
        /// before ShowDialog, and the list reloads only when the dialog sets DialogResult to true.
        /// With no current row, a prompt is shown instead.
        /// </summary>
        public void update()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                RolePermissionsEditWindow organizationInputWindow = new RolePermissionsEditWindow();
                (organizationInputWindow.DataContext as RolePermissionsEditViewModel).Id = id;
                bool? isSaved = organizationInputWindow.ShowDialog();
                if (isSaved == true)
                {
                    Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }



        }
        /// <summary>
        /// Counts the checked rows into dic, keyed "1", "2" and so on in row order. More than one
        /// entry shows one message and stops; none shows another. Exactly one opens PermiWindow for
        /// that role. For example, if only a row with id 12 is checked, dic is {"1": "12"} and the
        /// window gets Id 12.
        /// </summary>
        public void SettingPerm()
        {
            int i = 0;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The ?. and ?? make a null DataTable count as zero rows, so that case falls through
            // to the no-selection message.
            for (int j = 0; j < (DataTable?.Rows.Count ?? 0); j++)
            {
                if (bool.Parse(DataTable.Rows[j]["IsSelected"].ToString()))
                {
                    i = i + 1;
                    dic.Add(i.ToString(), DataTable.Rows[j]["id"].ToString());
                }
            }
            if (dic.Count > 1)
            {
                MessageBox.Show("只能修改一条数据哟！");
                return;

            }

            else if (dic.Count == 1)
            {
                // The loop runs exactly once here, because dic holds one entry.
                foreach (var item in dic)
                {
                    long? id = Converter.Convert<long?>(item.Value);
                    // The cast requires the window's DataContext to be a PerViewmodel. The id is
                    // set as a long? before the window is shown.
                    PermiWindow add = new PermiWindow();
                    (add.DataContext as PerViewmodel).Id = id;
                    bool? isSaved = add.ShowDialog();
                    if (isSaved == true)
                    {
                        Query();
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择需要处理的数据");
            }
        }
        /// <summary>
        /// Gathers the ID of every checked role, asks for confirmation, and posts the IDs to
        /// /role/delete as [{"id": n}, ...]. An unchecked list or a cancelled prompt sends nothing.
        /// A success reloads through Query; a failure shows the server's message and keeps the
        /// current list.
        /// </summary>
        public void Delete()
        {
            try
            {
                // bool.Parse accepts only True or False text in IsSelected. Anything else, or a
                // null DataTable, throws into the outer catch.
                List<string> Ids = DataTable.AsEnumerable()
                    .Where(i => bool.Parse(i["IsSelected"].ToString()))
                    .Select(i => i["ID"].ToString()).ToList();
                if (Ids.Count > 0)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Role"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        List<object> data = new List<object>();
                        foreach (var item in Ids)
                        {
                            Dictionary<string, long> dic = new Dictionary<string, long>();
                            dic.Add("id", long.Parse(item.ToString()));
                            data.Add(dic);
                        }
                        try
                        {
                            string jsonStr = JsonConvert.SerializeObject(data);
                            Result<int?> result = DataRequest.Post<int?>("/role/delete", jsonStr, 60000, true);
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
