/*
 * Backs the service provider refund list. Query builds SQL conditions with positional parameters
 * from the filters, runs the query on a BackgroundWorker through DataRequest.Query and stores the
 * rows in DataTable. The constructor wires four commands and loads the list once. Add opens
 * ServiceProviderBillAddChargebackWindow, while Modify opens ServiceProviderBillAddRefundWindow
 * with the selected Row's SERVICE_PROVIDER_ID and MEMO; both re-query when the dialog returns
 * true. Delete posts the IDs of checked rows to the refund delete endpoint and reloads on success.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;
using TMS.Client.Views.RPT;

namespace TMS.Client.ViewModels.FM
{
    partial class ServiceProviderRefundPageViewModel : NotificationObject
    {
        /// <summary>
        /// Backing field for IsLoading, which stays true from the start of the background query
        /// until its completion handler runs.
        /// </summary>
        private bool _isLoading = false;
        public ServiceProviderRefundPageViewModel()
        {
            // The commands are built without a CanExecute delegate, so they are always enabled and
            // each method checks its own input.
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            ModifyCommand = new DelegateCommand(Modify);
            DeleteCommand = new DelegateCommand(Delete);
            // Runs the query with every filter null, so the grid is filled as soon as the view
            // model is created.
            Query();
        }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand ModifyCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Replaced as a whole by each completed query; Delete reads IsSelected and ID from it.
        /// </summary>
        private DataTable _dataTable;
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }

        /// <summary>
        /// The date filters apply to the day of t.modify_date, not to refund_date or create_date.
        /// </summary>
        private DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                _beginDate = value;
                this.RaisePropertyChanged("BeginDate");
            }
        }
        /// <summary>
        /// Inclusive: trunc drops the time from modify_date, so rows changed at any hour of the end
        /// day match.
        /// </summary>
        private DateTime? _endDate;
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                this.RaisePropertyChanged("EndDate");
            }
        }

        private int? _serviceProviderId;
        public int? ServiceProviderId
        {
            get
            {
                return _serviceProviderId;
            }
            set
            {
                _serviceProviderId = value;
                this.RaisePropertyChanged("ServiceProviderId");
            }
        }

        /// <summary>
        /// Compared for equality with t.status; null leaves every status.
        /// </summary>
        private int? _refundState;
        public int? RefundState
        {
            get
            {
                return _refundState;
            }
            set
            {
                _refundState = value;
                this.RaisePropertyChanged("RefundState");
            }
        }

        private string _waybillNumber;
        public string WaybillNumber
        {
            get
            {
                return _waybillNumber;
            }
            set
            {
                _waybillNumber = value;
                this.RaisePropertyChanged("WaybillNumber");
            }
        }

        private string _transportNumber;
        public string TransportNumber
        {
            get
            {
                return _transportNumber;
            }
            set
            {
                _transportNumber = value;
                this.RaisePropertyChanged("TransportNumber");
            }
        }

        /// <summary>
        /// Exact match on t.batch_num.
        /// </summary>
        private string _batchNumber;
        public string BatchNumber
        {
            get
            {
                return _batchNumber;
            }
            set
            {
                _batchNumber = value;
                this.RaisePropertyChanged("BatchNumber");
            }
        }
        /// <summary>
        /// The grid row currently selected; Modify reads its SERVICE_PROVIDER_ID and MEMO.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        private Visibility _menuVisible;

        public Visibility MenuVisible
        {
            get
            {
                return _menuVisible;
            }
            set
            {
                _menuVisible = value;
                this.RaisePropertyChanged("MenuVisible");
            }
        }

        public void Query()
        {
            try
            {
                // Values bind to the ? markers by position, so each condition below adds exactly
                // one value, in the same order as its marker.
                List<object> parameters = new List<object>();
                string conditions = "";
                if (BeginDate.HasValue)
                {
                    // Formats the date as year-month-day whatever the current culture; for
                    // example 5 March 2024 becomes "2024-03-05".
                    string begin = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(begin);
                    conditions += " and trunc(t.modify_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate.HasValue)
                {
                    string end = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(end);
                    conditions += " and trunc(t.modify_date)<=to_date(?,'yyyy-MM-dd')";
                }
                if (RefundState.HasValue)
                {
                    parameters.Add(RefundState);
                    conditions += string.Format("AND t.status = ? ");
                }
               
                if (!string.IsNullOrEmpty(BatchNumber))
                {
                    parameters.Add(BatchNumber);
                    conditions += string.Format("AND t.batch_num = ? ");
                }

                if (ServiceProviderId.HasValue)
                {
                    parameters.Add(ServiceProviderId);
                    conditions += " and t.service_provider_id = ?";
                }
                // rownum<=100 is part of the WHERE clause, so at most 100 refunds come back.
                conditions = conditions + "   and rownum<=100  order by t.service_provider_id desc";
                // remainamount is worked out per row as amount minus refund_amount; amount 500
                // with refund_amount 120 gives 380, and a null in either column gives null. The
                // left join keeps refunds that have no matching provider.
                string str = string.Format(@"
                       select t.id,
                       sp.name provider_name,
                       t.service_provider_id,
                       t.batch_num, 
                       to_char(t.refund_date, 'yyyy-mm-dd hh24:mi') as refund_date,
                       t.amount,
                       t.refund_amount,
                       t.create_user, 
                        to_char(t.create_date, 'yyyy-mm-dd hh24:mi') as create_date,
                       t.modify_user, 
                       to_char(t.modify_date, 'yyyy-mm-dd hh24:mi') as modify_date,
                       t.status,
                       t.memo,
                      (t.amount - t.refund_amount) remainamount
                  from T_SERVICE_PROVIDER_REFUND t left join t_service_provider sp
                       on t.service_provider_id = sp.id
                        where 1=1  {0}  ", conditions);

                if (!string.IsNullOrEmpty(str))
                {
                    // The worker keeps the window responsive; in WPF its completion handler runs
                    // back on the thread that started it.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        try
                        {
                            // The table from DataRequest.Query reaches the completion handler
                            // through e.Result.
                            IsLoading = true;
                            DataTable data = DataRequest.Query(str, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                    {
                        // If DoWork caught an exception, e.Result is null, so DataTable becomes
                        // null until the next successful query.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Clears the existing rows on the calling thread so stale refunds are not shown
                    // while the new query runs.
                    DataTable?.Clear();
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public void Add()
        {
            try
            {
                // Add opens the chargeback window, not the refund window that Modify uses.
                ServiceProviderBillAddChargebackWindow w = new ServiceProviderBillAddChargebackWindow();
                // ShowDialog returns true only when the dialog sets DialogResult to true, so a
                // cancelled dialog skips the reload.
                if (w.ShowDialog() == true)
                {
                    Query();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 修改: 以选中退款的服务商打开退款窗口, 保存后刷新
        /// </summary>
        public void Modify()
        {
            // The selection is checked before anything is created, so with no Row the prompt is
            // shown and no dialog opens.
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseSelectOneData"));
                return;
            }
            try
            {
                // The values from the selected row are set on the dialog's view model before
                // ShowDialog, so the dialog opens with them already filled in.
                ServiceProviderBillAddRefundWindow w = new ServiceProviderBillAddRefundWindow();
                ((ServiceProviderBillAddRefundWindowViewModel)w.DataContext).ServiceProviderId = Row["SERVICE_PROVIDER_ID"].Convert<int?>();
                ((ServiceProviderBillAddRefundWindowViewModel)w.DataContext).Memo = Row["MEMO"].Convert<string>();
                if (w.ShowDialog() == true)
                {
                    Query();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 删除勾选的退款记录, 成功后刷新
        /// </summary>
        public void Delete()
        {
            try
            {
                // bool.Parse accepts only "True" or "False" text. Checked rows 4 and 8 become
                // [{"id":4},{"id":8}], and a null table throws into the catch below.
                List<object> par = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => (object)new Dictionary<string, long> { { "id", long.Parse(i["ID"].ToString()) } }).ToList();
                if (par.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // Nothing is posted unless the user confirms with OK.
                if (MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Data"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // The post runs on the calling thread; only a Status of "success" triggers the
                    // reload, and any other status shows the server's Message.
                    var response = DataRequest.Post<int?>("/serviceProviderBill/refund/delete", JsonConvert.SerializeObject(par), 60000, true);
                    if (response.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + response.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
