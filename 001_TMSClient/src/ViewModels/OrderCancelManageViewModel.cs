/*
 * Drives a searchable list of order intercept records and opens the dialogs that add, change and
 * give feedback on them. Query builds an Oracle statement from whichever filters are set, runs it
 * on a BackgroundWorker, and replaces DataTable when it finishes, toggling IsLoading around the
 * wait. Add, update and FeedBack each show a modal window, handing it the selected row's ID where
 * needed, and call Query again only when the window returns true. Delete posts status 0 for every
 * checked row through /orderIntercept/update, and Query's status filter then keeps those rows out
 * of the list.
 */
using Export;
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
using TMS.Client.Views.CS;

namespace TMS.Client.ViewModels
{
    public class OrderCancelManageViewModel : NotificationObject
    {
        #region Command

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand FeedBackCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        #endregion
        #region PublicProperty

        /// <summary>
        /// Set once in the constructor from the W_OrderIntercept permission and not rechecked
        /// later.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        /// <summary>
        /// Mirrors IsDisplayM as the WPF visibility name "Visible" or "Collapsed".
        /// </summary>
        private string _orderInterceptAuth;
        public string OrderInterceptAuth
        {
            get { return _orderInterceptAuth; }
            set
            {
                _orderInterceptAuth = value;
                RaisePropertyChanged("ManageAuth");
            }
        }

        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
     

        /// <summary>
        /// True from the moment a background query starts until its completion handler has stored
        /// the result.
        /// </summary>
        private bool _isLoading = false;
        public  bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }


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
        /// The currently selected row; update and FeedBack read its ID column and stop with a
        /// message when it is null.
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

        /// <summary>
        /// Setting true or false writes that value into the IsSelected column of every loaded row;
        /// null, the indeterminate state, leaves the rows unchanged. Assigning before any data is
        /// loaded only stores the value.
        /// </summary>
        private bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll.HasValue && DataTable != null)
                {
                    foreach (DataRow dr in DataTable.Rows)
                    {
                        dr["IsSelected"] = value;
                    }

                }
                RaisePropertyChanged("IsSelectAll");
            }
        }

        /// <summary>
        /// Query may overwrite this with the normalised number from WaybillNumberRule.ReturnNo
        /// before it filters.
        /// </summary>
        private string _WaybillNum;
        public string WaybillNum
        {
            get { return _WaybillNum; }
            set
            {
                _WaybillNum = value;
                RaisePropertyChanged("_WaybillNum");
            }
        }

        /// <summary>
        /// Compared with the truncated creation date, so a time part matters: a begin value of day
        /// D at 10:00 excludes records created on D, because their truncated date is D at 00:00.
        /// </summary>
        private DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("_beginDate");
            }
        }

        /// <summary>
        /// Treated as an inclusive end day; Query sends the following midnight as an exclusive
        /// bound.
        /// </summary>
        private DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("_endDate");
            }
        }


        private string _source;
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("_source");
            }
        }

        /// <summary>
        /// When set, the list is filtered on one status value; status 0 never appears, because
        /// Query excludes it in every case.
        /// </summary>
        private int? _status;
        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("_status");
            }
        }



        #endregion
        public OrderCancelManageViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_OrderIntercept");
            if (IsDisplayM)
            {
                OrderInterceptAuth = "Visible";
            }
            else
            {
                OrderInterceptAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            AddCommand = new DelegateCommand(Add);
            FeedBackCommand = new DelegateCommand(FeedBack);
            DeleteCommand = new DelegateCommand(Delete);
            UpdateCommand = new DelegateCommand(update);
            // Runs after every command is created, so the list starts loading as soon as the view
            // model is built.
            QueryCommand.Execute();

        }
        public void Query()
        {
            try
            {
                // sql3 collects AND clauses with ? placeholders, and each clause adds its value to
                // parameters in the same step, which keeps the placeholder order and the parameter
                // order aligned; changing one without the other would bind values to the wrong
                // columns.
                string sql3 = "";
                List<object> parameters = new List<object>();


                if (!string.IsNullOrEmpty(WaybillNum))
                {
                    // An empty result from ReturnNo keeps the number as typed; a non-empty one
                    // also replaces the WaybillNum property, so it holds the normalised number
                    // after the search.
                    var resultStr = WaybillNumberRule.ReturnNo(WaybillNum);
                    if (!string.IsNullOrEmpty(resultStr))
                    {
                        WaybillNum = resultStr;
                    }

                    sql3 = sql3 + string.Format(@"AND t.waybill_num = ? ");
                    parameters.Add(WaybillNum);
                }

                if (BeginDate.HasValue)
                {
                    sql3 = sql3 + string.Format(@"and trunc(t.create_date) >= to_date(?,'YYYY-MM-DD HH24:MI:SS') ");
                    // Dates travel as text and are converted by to_date, so the C# format string
                    // and the Oracle mask must stay in step.
                    parameters.Add(BeginDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }

                if (EndDate.HasValue)
                {
                    // One day is added and the comparison is < with a truncated date, so the
                    // whole of the end day is included.
                    string content = EndDate.ToString();
                    // The nullable value is turned into text and parsed back in the current
                    // culture before the day is added. Example: an end day D becomes D+1 at
                    // 00:00:00, and trunc(create_date) < D+1 keeps every record created on D.
                    var date = DateTime.Parse(content);
                    date = date.AddDays(1);
                    var ss = date.ToString("yyyy-MM-dd HH:mm:ss");
                    sql3 = sql3 + string.Format(@"and trunc(t.create_date) < to_date(?,'YYYY-MM-DD HH24:MI:SS') ");
                    parameters.Add(ss);

                }
                if (!string.IsNullOrEmpty(Source))
                {
                    sql3 = sql3 + string.Format(@"AND t.source = ? ");
                    parameters.Add(Source);
                }

                if (Status.HasValue)
                {
                    sql3 = sql3 + string.Format(@"AND t.status = ? ");
                    parameters.Add(Status);
                }

                // The inner query sorts newest first, and the outer rownum filter keeps the first
                // 5000 rows in that order; rownum in the inner WHERE would cut the rows before
                // sorting.
                string sql = string.Format(@"select * from
                                            (
                                            select t.id,
                                                   t.source,
                                                   t.reason,
                                                   t.description,
                                                   t.create_user,
                                                   t.create_date,
                                                   t.modify_user,
                                                   t.modify_date,
                                                   t.status,
                                                   t.waybill_num,
                                                   w.client_id,
                                                   w.express_model_code
                                              from t_order_intercept t
                                              left join t_waybill_number w
                                                on t.waybill_num = w.waybill_num
                                             where 1=1 and t.status!=0 {0} order by t.create_date desc
                                            ) where rownum <= 5000 ", sql3);
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker bg = new BackgroundWorker();
                    // The old rows are cleared before the worker starts, so no previous results
                    // remain while IsLoading is true.
                    DataTable?.Clear();
                    IsLoading = true;
                    // If the query throws, the catch leaves e.Result unset, and the completion
                    // handler then stores null in DataTable.
                    bg.DoWork += new DoWorkEventHandler((object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            // This runs on the worker thread.
                            DataTable dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    });
                    bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        // BackgroundWorker raises this through the synchronization context
                        // captured by RunWorkerAsync, so when Query is started from the UI thread
                        // these properties are set there.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    });
                    bg.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Hands the selected ID to the dialog's view model before ShowDialog, because that view
        /// model's Query reads Id; a true result reloads the list.
        /// </summary>
        public void update()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                OrderCancelManageDetailEditWindow win = new OrderCancelManageDetailEditWindow();
                (win.DataContext as OrderCancelManageDetailEditViewModel).Id = id;
                bool? DialogResult = win.ShowDialog();
                if (DialogResult == true)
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
        /// Follows the same pattern as update, using the feedback dialog, whose Save needs a
        /// non-null status before it posts.
        /// </summary>
        private void FeedBack()
        {
            int? id = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);

                OrderCancelManageFeedBackWindow win = new OrderCancelManageFeedBackWindow();
                (win.DataContext as OrderCancelManageFeedBackViewModel).Id = id;
                bool? DialogResult = win.ShowDialog();
                if (DialogResult == true)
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
        /// The add dialog gets no row or ID; it returns true only when every entered number was
        /// accepted, and only then is the list reloaded.
        /// </summary>
        private void Add()
        {


            OrderCancelManageDetailWindow win = new OrderCancelManageDetailWindow();
            bool? DialogResult = win.ShowDialog();
            if (DialogResult == true)
            {
                Query();
            }

        }

        /// <summary>
        /// Rows are not removed: each checked ID is posted with status 0, which Query filters out,
        /// so the rows drop out of the list after the reload.
        /// </summary>
        public void Delete()
        {
            try
            {
                // The IsSelected text of every loaded row is parsed as a bool; a null DataTable
                // gives a null list, which the check below handles.
                List<string> ids = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (ids != null && ids.Count > 0)
                {
                    MessageBoxResult win = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Data"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (win == MessageBoxResult.OK)
                    {
                        // This local count of successful posts, not the Row property, decides
                        // whether to reload.
                        int Row = 0;
                        foreach (string id in ids)
                        {
                            var Obj = new
                            {
                                id = id.ToString(),
                                status = 0,
                            };
                            string content = JsonConvert.SerializeObject(Obj);
                            // One POST per ID, made one after another on the calling thread; a
                            // failure shows a message for that ID and the loop moves on to the
                            // rest.
                            Result<int?> result = DataRequest.Post<int?>("/orderIntercept/update", content);
                            if (result.Status == "success")
                            {
                                Row += 1;

                            }
                            else
                            {
                                MessageBox.Show("[" + id + "]" + Language.Get("Lang.DeleteFailed"));
                            }
                        }
                        // The list is reloaded once after the loop, and only if at least one ID
                        // was updated.
                        if (Row > 0) {
                            Query();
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
                // An exception stops the loop; IDs already updated keep status 0, but the list is
                // not reloaded.
                MessageBox.Show(ex.Message);
            }
        }

    }
}
