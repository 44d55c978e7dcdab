/*
 * Drives the user list screen. Query and Search each build an Oracle statement, run it on a
 * BackgroundWorker and publish the rows through DataTable, while IsLoading tracks the wait. The
 * row commands read the selected Row and open the edit, add or password dialog, and they call
 * Query again whenever that dialog returns true. Delete gathers rows whose IsSelected column is
 * true, asks for confirmation and posts their ids to "/user/delete". The constructor calls Query,
 * so the first load starts as soon as the view model is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels
{
    public class UserManagementListViewModel : NotificationObject
    {
        /// <summary>
        /// 添加命令
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }
        /// <summary>
        /// 删除命令
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// 修改命令
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }
        /// <summary>
        /// 用户设置密码命令
        /// </summary>
        public DelegateCommand SetPasswordCommand { get; private set; }

        /// <summary>
        /// 搜索动作
        /// </summary>
        public Action<string> SearchAction { get; private set; }
        /// <summary>
        /// Set to true on the worker thread just before the query runs, and set back to false when
        /// the worker completes, even after a failed query.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// True when the current user holds "W_User", and UserAuth mirrors it as "Visible" or
        /// "Collapsed".
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        private string _userAuth;
        public string UserAuth
        {
            get
            {
                return _userAuth;
            }
            set
            {
                _userAuth = value;
                RaisePropertyChanged("UserAuth");
            }
        }
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Each completed load replaces this whole. It ends up null if the last load threw, because
        /// the worker's result then stays unset.
        /// </summary>
        private DataTable _dataTable = null;
        /// <summary>
        /// 查询结果
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }

        /// <summary>
        /// The row selected in the grid; update and SetPassword read its ID column and show a
        /// warning when it is null.
        /// </summary>
        private DataRowView _row = null;
        /// <summary>
        /// 当前选中行
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// A tri-state value: null is the mixed state and leaves every row untouched.
        /// </summary>
        private bool? _IsSelectAll = false;
        /// <summary>
        /// 选择全部
        /// </summary>
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                // True or false is copied into every row's IsSelected column, the same column
                // Delete reads. Writing throws if the loaded table has no such column.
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

        public UserManagementListViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_User");
            if (IsDisplayM) UserAuth = "Visible"; else UserAuth = "Collapsed";
            // Query only starts a background load, so the constructor returns before any rows
            // arrive and then assigns the commands.
            Query();
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(update);
            SetPasswordCommand = new DelegateCommand(SetPassword);
            SearchAction = Search;
        }

        /// <summary>
        /// Called through SearchAction with the typed text; it lists active users whose name or
        /// account contains that text.
        /// </summary>
        public void Search(string str)
        {
            try
            {
                // Single quotes are doubled so the text stays inside the SQL literal, so ab'c
                // becomes ab''c. A null str stays null and interpolates as empty, giving like
                // '%%', which matches every non-null name.
                var keyword = str?.Replace("'", "''");
                string _str = "";
                _str += $@" and (s. name  like '%{keyword}%'   
                 or s. account  like '%{keyword}%') ";

                // Only users with status 1 appear, newest create_date first. The ordering sits in
                // the inner query, so the outer rownum<=5000 keeps the 5000 newest. Roles are
                // joined into one rolename string per user, and users without roles or an
                // organization still appear through the left joins.
                var sql = string.Format(
                                        @"
                             select * from
                              (                                
                                 select
                                  s. id,
                                  s. name,
                                  s. account,
                                  o. name as organizationname,
                                  t. role_name as rolename,
                                  s.kind,
                                  s.status,
                                  s.gender,
                                  s.birthday,
                                  s.phone,
                                  s.email,
                                  s.qq,
                                  s.wechat,
                                  s.skype,
                                  s.msn
                                   from t_user s
                                      left join (select u.id, wmsys.wm_concat(r.name) role_name
                                                   from t_user u, t_user_role ur, t_role r
                                                  where u.id = ur.user_id(+)
                                                    and ur.role_id = r.id(+)
                                                    group by u.id) t
                                        on s.id = t.id
                                left join t_organization o on o. id = s.organization_id 
                                where 1 = 1 and s.status=1 {0} order by s.create_date desc 
                                            ) where rownum<=5000", _str);

                if (!string.IsNullOrEmpty(sql))
                {
                    // DoWork runs on a pool thread, so the old rows are cleared through the UI
                    // dispatcher before the query starts.
                    var worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.Invoke(() => DataTable?.Clear());
                            IsLoading = true;
                            // If the query throws, the catch shows the message and e.Result stays
                            // null.
                            var dataTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse); e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // RunWorkerCompleted is raised on the synchronization context that started the
                    // worker, so a call from the UI thread replaces the grid source there; a null
                    // result empties the grid. Each call creates its own worker, so overlapping
                    // loads can finish in any order, and the last one to complete sets DataTable.
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    worker.RunWorkerAsync();   //activate BackgroundWorker
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads the default list without search text; this is the reload used after every dialog
        /// and delete.
        /// </summary>
        public void Query()
        {
            var version =
            FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion;
            try
            {

                string _str = "";
                // Users with Q_User see only their own account. An Environmental.Name of ab'c adds
                // " and s. account ='ab''c'".
                if (UserPermition.HasPermition("Q_User"))
                {
                    _str += $" and s. account ='{Environmental.Name?.Replace("'", "''")}'";
                }
                var sql = string.Format(
                                        @"
                             select * from
                              (                                
                                 select    s.         id,
                                           s.         name,
                                           s.         account,
                                           o.         name as organizationname,
                                           t.         role_name as rolename,
                                           s.kind,
                                           s.status,
                                           s.gender,
                                           s.birthday,
                                           s.phone,
                                           s.email,
                                           s.qq,
                                           s.wechat,
                                           s.skype,
                                           s.msn
                                      from t_user s
                                      left join (select u.id, wmsys.wm_concat(r.name) role_name
                                                   from t_user u, t_user_role ur, t_role r
                                                  where u.id = ur.user_id(+)
                                                    and ur.role_id = r.id(+)
                                                    group by u.id) t
                                        on s.id = t.id
                                      left join t_organization o
                                        on o. id = s.organization_id
                                     where 1 = 1 and s.status=1 {0} order by s.create_date desc) where rownum<=5000", _str);

                if (!string.IsNullOrEmpty(sql))
                {
                    var worker = new System.ComponentModel.BackgroundWorker();
                    // This uses the same background pattern as Search: clear the rows on the
                    // dispatcher, query off the UI thread, then publish on completion.
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.Invoke(() => DataTable?.Clear());
                            IsLoading = true;
                            var dataTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse); e.Result = dataTable;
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
                    worker.RunWorkerAsync();   //activate BackgroundWorker
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the add dialog with Id 0 on its view model and reloads only when the dialog
        /// returns true.
        /// </summary>
        public void Add()
        {
            try
            {
                var win = new UserManagementAddWindow();
                (win.DataContext as UserManagementAddViewModel).Id = 0;
                var result = win.ShowDialog();
                if (result.HasValue && result == true)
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
        /// Passes the selected row's ID to UserManagementEditViewModel. That view model sets
        /// DialogResult to true only after a successful post, and only then does the list reload.
        /// </summary>
        public void update()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                var win = new UserManagementEditWindow();
                (win.DataContext as UserManagementEditViewModel).Id = id;
                var result = win.ShowDialog();
                if (result.HasValue && result == true)
                {
                    Query();
                }
            }
            else
            {
                // Without a selected row, no dialog opens.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }


        /// <summary>
        /// Follows the same flow as update, but with the password dialog, whose view model also
        /// sets DialogResult to true after a successful post.
        /// </summary>
        public void SetPassword()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                var win = new UserSettingPpasswordWindow();
                (win.DataContext as UserSettingPpasswordViewModel).Id = id;
                var result = win.ShowDialog();
                if (result.HasValue && result == true)
                {
                    Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        public void Delete()
        {
            try
            {
                // Collects the ID of every row whose IsSelected text parses as true. A null
                // DataTable, or an IsSelected value that is not "True" or "False", throws and
                // lands in the outer catch.
                var ids = DataTable.AsEnumerable()
                              .Where(i => bool.Parse(i["IsSelected"].ToString()))
                              .Select(i => i["ID"].ToString()).ToList();
                if (ids.Count > 0)
                {
                    // Deletion goes ahead only on OK; Cancel leaves everything as it was.
                    MessageBoxResult result = MessageBox.Show(
                   Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.User"),
                   Language.Get("Lang.Title.Alert"),
                   MessageBoxButton.OKCancel,
                   MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Each id becomes its own one-key object, so ids 3 and 7 are posted as
                        // [{"id":3},{"id":7}]. long.Parse throws on non-numeric ID text, and the
                        // inner catch reports it.
                        var arr = new List<object>();
                        foreach (var id in ids)
                        {
                            var data = new Dictionary<string, long>();
                            data.Add("id", long.Parse(id.ToString()));
                            arr.Add(data);
                        }

                        try
                        {
                            string parameterJson = Newtonsoft.Json.JsonConvert.SerializeObject(arr);
                            var result_1 = DataRequest.Post<int?>("/user/delete", parameterJson);
                            // On success the list reloads so the removed users disappear. On
                            // failure the server's Message is appended to the failure text.
                            if (result_1.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result_1.Message);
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
                    // Shown when no row is checked.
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
