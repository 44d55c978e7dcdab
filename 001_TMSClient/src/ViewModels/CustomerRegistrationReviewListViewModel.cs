/*
 * Backs a customer registration review list: the filter properties are turned into a parameterized
 * query over rows of t_client with status 1, which runs on a BackgroundWorker and is published as
 * DataTable. Delete and Review act on rows whose IsSelected column is true, and IsSelectAll sets
 * that column on every row. Delete posts the selected IDs to /client/delete, Review posts status 2
 * for each selected row to /client/update, and Update opens an edit dialog for the current Row.
 * Each of these calls Query again after success. Export writes the loaded rows to Excel, and
 * errors and empty selections are reported through message boxes.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Utils;
using TMS.Client.Views.CM;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// DataTable is the state the commands share: Query replaces it, Delete, Review and Export read
    /// it, and IsSelectAll writes into it.
    /// </summary>
    public class CustomerRegistrationReviewListViewModel : NotificationObject
    {
        public DelegateCommand ReviewCommand { get; private set; }
        public DelegateCommand SelectCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// Set once in the constructor from the W_ClientAuditing permission.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged("IsDisplayM");
            }
        }

        /// <summary>
        /// Holds the text "Visible" or "Collapsed", chosen in the constructor to match IsDisplayM.
        /// </summary>
        private string _clientAuditingAuth;
        public string ClientAuditingAuth
        {
            get { return _clientAuditingAuth; }
            set
            {
                _clientAuditingAuth = value;
                this.RaisePropertyChanged("ClientAuditingAuth");
            }
        }

        /// <summary>
        /// Set to true inside the worker just before the request and back to false in the
        /// completion handler.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Delete, Review and IsSelectAll expect each row to have an IsSelected column whose text
        /// parses as a bool, plus ID, NAME, mobile_phone and email columns.
        /// </summary>
        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }

        /// <summary>
        /// Only Update reads this; when it is null, Update shows a message and does nothing else.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// Null leaves the rows untouched, while true or false is copied into IsSelected on every
        /// loaded row. If no query has loaded a table yet, only the value is stored.
        /// </summary>
        private bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll != null && DataTable != null) {
                    foreach (DataRow i in DataTable.Rows)
                    {
                        i["IsSelected"] = value;
                    }
                }
                this.RaisePropertyChanged("IsSelectAll");
            }
        }

        private string account;
        public string Accoount
        {
            get { return account; }
            set
            {
                account = value;
                this.RaisePropertyChanged("Accoount");
            }
        }

        private string _mobilePhone;
        public string MobilePhone
        {
            get { return _mobilePhone; }
            set
            {
                _mobilePhone = value;
                this.RaisePropertyChanged("MobilePhone");
            }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                this.RaisePropertyChanged("Email");
            }
        }
        private string manageName;
        public string ManageName
        {
            get { return manageName; }
            set
            {
                manageName = value;
                this.RaisePropertyChanged("ManageName");
            }
        }

        private string name;
        /// <summary>
        /// Matched as a substring against both NAME and Pay_Account, so one entry can find a client
        /// by either field.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private DateTime? sdate;
        /// <summary>
        /// Compared by calendar day only, because Query applies trunc to CREATE_DATE and fixes the
        /// time of the bound to midnight.
        /// </summary>
        public DateTime? Sdate
        {
            get { return sdate; }
            set
            {
                sdate = value;
                this.RaisePropertyChanged("Sdate");
            }
        }

        private DateTime? edate;
        public DateTime? Edate
        {
            get { return edate; }
            set
            {
                edate = value;
                this.RaisePropertyChanged("Edate");
            }
        }
        public CustomerRegistrationReviewListViewModel()
        {
            // The permission is checked only here, so the visibility does not follow permission
            // changes made while this view model is alive.
            IsDisplayM = UserPermition.HasPermition("W_ClientAuditing");
            if (IsDisplayM)
            {
                ClientAuditingAuth = "Visible";
            }
            else
            {
                ClientAuditingAuth = "Collapsed";
            }
            // None of these commands has a can-execute check, so each method validates its own
            // input.
            SelectCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            ReviewCommand = new DelegateCommand(Review);
            UpdateCommand = new DelegateCommand(Update);
            ExportCommand = new DelegateCommand(Export);
        }

        /// <summary>
        /// Each non-empty filter appends an AND clause and adds its values to parameters in the
        /// same order as its ? placeholders. The placeholders are positional, so a new filter must
        /// keep the clause and its value in step.
        /// </summary>
        public void Query()
        {
            try
            {
                string sqlwhere = "";
                List<object> parameters = new List<object>();
                if (!string.IsNullOrEmpty(MobilePhone))
                {
                    sqlwhere += string.Format("AND T .MOBILE_PHONE=? ");
                    parameters.Add(MobilePhone);
                }
                if (!string.IsNullOrEmpty(Email))
                {
                    sqlwhere += string.Format("AND T .EMAIL=? ");
                    parameters.Add(Email);
                }

                if (!string.IsNullOrEmpty(ManageName))
                {
                    sqlwhere += string.Format("AND T .MANAGER_NAME=? ");
                    parameters.Add(ManageName);
                }

                if (!string.IsNullOrEmpty(Name))
                {
                    // This clause has two placeholders, so Name is added twice. For Name "abc", a
                    // row matches when NAME or Pay_Account contains "abc".
                    sqlwhere += string.Format("AND (T .NAME like '%'||?||'%' or T .Pay_Account like '%'||?||'%')");
                    parameters.Add(Name);
                    parameters.Add(Name);
                }
                if (Sdate != null) {
                    // The invariant culture fixes the digits and dashes of yyyy-MM-dd, so the date
                    // literal written into the SQL fits the TO_DATE mask whatever the user's
                    // locale is.
                    string stime = Sdate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string sdate_h = $"{"TO_DATE('"}{stime}{"','yyyy-MM-dd')"}";
                    sqlwhere += string.Format($" AND trunc(T .CREATE_DATE)>={sdate_h}");
                }
                if (Edate != null) {
                    string etime = Edate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string edate_h = $"{"TO_DATE('"}{etime}{"','yyyy-MM-dd')"}";
                    sqlwhere += string.Format($"AND trunc(T .CREATE_DATE)<={edate_h}");
                }


                // Users with the Q_Client permission see only rows whose MANAGER_NAME is their own
                // Environmental.Name. A ManageName filter set at the same time adds a second
                // equality on the same column.
                bool isauditor = UserPermition.HasPermition("Q_Client");
                if (isauditor)
                {
                    sqlwhere += string.Format("AND T .MANAGER_NAME=? ");
                    parameters.Add(Environmental.Name);
                }

                // 拼接sql.  order by t.create_date desc
                string sql = $@"
                                    select * from
                                            (
                                            select t.id,
                                                   t.mobile_phone,
                                                   t.email,
                                                   t.name,
                                                   t.manager_name,
                                                   t.create_date,
                                                   T .Pay_Account
                                              from t_client t
                                             where 1 = 1 and t.status = 1 {sqlwhere}
                                                   order by t.create_date desc
                                            ) where rownum <= 5000 ";
                if (!string.IsNullOrEmpty(sql))
                {
                    // The query runs off the calling thread. RunWorkerCompleted is raised back on
                    // the creating thread when it has a synchronization context, as the WPF UI
                    // thread does, and the grid binding is updated there.
                    BackgroundWorker b = new BackgroundWorker();
                    b.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            // The SQL returns at most 5000 rows, newest CREATE_DATE first.
                            var result = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = result;
                        }
                        catch (Exception exx)
                        {
                            // When the request throws, e.Result stays null, so the completion
                            // handler sets DataTable to null and clears IsLoading.
                            MessageBox.Show(exx.Message); ;
                        }
                    };
                    b.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // The table bound to the grid is cleared here, on the calling thread, so the
                    // old rows disappear before the new result is assigned.
                    DataTable?.Clear();
                    b.RunWorkerAsync();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败\r\n" + ex.Message);
            }

        }
        //删除
        public void Delete()
        {
            try
            {
                // Collects the ID text of rows whose IsSelected is true. A null DataTable gives a
                // null list, which the check below handles like an empty selection.
                List<string> id = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();

                if (id != null && id.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Client"),
                                      Language.Get("Lang.Title.Alert"),
                                      MessageBoxButton.OKCancel,
                                      MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        var itemList = new List<object>();
                        foreach (var a in id)
                        {
                            // Each ID becomes a one-key object, so two selected rows with IDs 5
                            // and 9 serialize as [{"id":5},{"id":9}].
                            var item = new Dictionary<string, long>();
                            item.Add("id", long.Parse(a.ToString()));
                            itemList.Add(item);
                        }


                        try
                        {
                            string postData = JsonConvert.SerializeObject(itemList);
                            var resultdeldata = DataRequest.Post<int?>("/client/delete", postData, 60000, true);
                            // Only the exact status "success" counts as success; on that the list
                            // is reloaded, and any other status shows the server message.
                            if (resultdeldata.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + resultdeldata.Message);
                            }

                        }
                        catch (Exception exx)
                        {
                            MessageBox.Show(exx.Message);
                            // On a request exception the list is not reloaded and the outer
                            // handler is skipped.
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
        //审核完成
        public void Review()
        {
            // Keeps whole selected rows rather than IDs, because each row's fields are validated
            // before its update is posted.
            List<DataRow> id = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

            if (id == null || !(id.Count > 0))
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }

            bool approved = false;
            foreach (var item in id)
            {
                // The checks run row by row, and the first row missing a name, phone or email ends
                // the loop. Rows before it have already been posted, and that row and all later
                // rows are not sent.
                if (string.IsNullOrEmpty(item["NAME"].ToString()))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    break;
                }

                if (string.IsNullOrEmpty(item["mobile_phone"].ToString()))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.MobliePhone"));
                    break;
                }

                if (string.IsNullOrEmpty(item["email"].ToString()))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Email"));
                    break;
                }

                // Posts one request per row, for example {"id":"12","status":2}, with the ID sent
                // as a string.
                var m = new { id = item["ID"] == null ? "" : item["ID"].ToString(), status = 2 };
                string postData = JsonConvert.SerializeObject(m);
                var result = DataRequest.Post<int?>("/client/update", postData, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Query runs once after the loop if any row was approved. A success or
                    // failure message box appears for every row.
                    approved = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }


            }
            // After a partial run that ends on a validation break, the list is still reloaded if
            // any earlier row succeeded.
            if (approved)
            {
                Query();
            }


        }
        //修改
        public void Update()
        {
            // Row["ID"] is converted to int? and handed to the dialog's view model before the
            // dialog is shown. The cast assumes the dialog's DataContext is a
            // CustomerRegistrationInputViewModel.
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                var dialog = new CustomerRegistrationInputWindow();
                (dialog.DataContext as CustomerRegistrationInputViewModel).Id = id;
                var result = dialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true reloads the list;
                // closing or cancelling leaves it unchanged.
                if (result == true)
                {
                    this.Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }

        }

        public void Export()
        {
            // A null table or one with zero rows stops the export before any column is built.
            if (DataTable == null || DataTable.Rows.Count.Equals(0))
            {
                // 没有数据
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }

            // Headers are localized, and each binds to an upper-case column name from the query
            // result. ID, Pay_Account and IsSelected are not exported.
            var columns = new List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.MobliePhone"), "MOBILE_PHONE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Email"), "EMAIL"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.HandlePerson"), "MANAGER_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Time"), "CREATE_DATE"));
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.CustomerRegistrationReview"));
        }
    }
}
