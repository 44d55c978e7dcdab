/*
 * Backs the service provider payment list. Query turns the filter properties into SQL conditions
 * with positional parameters, runs the query on a BackgroundWorker through DataRequest.Query and
 * puts the rows in DataTable. The constructor wires four commands and loads the list once with no
 * filters. Add and Detail open ServiceProviderBillAddPaymentWindow and re-query when the dialog
 * returns true; Detail first copies the selected Row's ID and SERVICE_PROVIDER_ID into the
 * dialog's view model. Delete posts the IDs of checked rows to the payment delete endpoint and
 * reloads on success.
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
using System.Text;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;
using TMS.Client.Views.RPT;

namespace TMS.Client.ViewModels.FM
{
    partial class ServiceProviderPaymentPageViewModel : NotificationObject
    {
        /// <summary>
        /// Backing field for IsLoading: true while the background query runs, false once its
        /// completion handler has stored the result.
        /// </summary>
        private bool _isLoading = false;
        public ServiceProviderPaymentPageViewModel()
        {
            // The commands are built without a CanExecute delegate, so they are always enabled.
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            DetailCommand = new DelegateCommand(Detail);
            DeleteCommand = new DelegateCommand(Delete);
            // Runs the query with every filter null, so the grid is filled as soon as the view
            // model is created.
            Query();
        }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }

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
        /// Inclusive lower bound on the day of payment_date; null leaves it open.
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
        /// Compared with trunc(payment_date), so payments at any hour of the end day still match.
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
        /// Compared for equality with t.PAYMENT_METHOD; null leaves payment methods unfiltered.
        /// </summary>
        private int? _payMethod;
        public int? PayMethod
        {
            get
            {
                return _payMethod;
            }
            set
            {
                _payMethod = value;
                this.RaisePropertyChanged("PayMethod");
            }
        }

        /// <summary>
        /// Exact match on PAYMENT_NUM, unlike the substring search on bill numbers in the bill
        /// list.
        /// </summary>
        private string _paymentNumber;
        public string PaymentNumber
        {
            get
            {
                return _paymentNumber;
            }
            set
            {
                _paymentNumber = value;
                this.RaisePropertyChanged("PaymentNumber");
            }
        }

        /// <summary>
        /// Exact match on PAYMENT_ACCOUNT.
        /// </summary>
        private string _paymentAccountName;
        public string PaymentAccountName
        {
            get
            {
                return _paymentAccountName;
            }
            set
            {
                _paymentAccountName = value;
                this.RaisePropertyChanged("PaymentAccountName");
            }
        }

        /// <summary>
        /// Exact match on PAYMENT_USER.
        /// </summary>
        private string _payer;
        public string Payer
        {
            get
            {
                return _payer;
            }
            set
            {
                _payer = value;
                this.RaisePropertyChanged("Payer");
            }
        }

        /// <summary>
        /// The grid row currently selected; Detail reads its ID and SERVICE_PROVIDER_ID.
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
                    conditions += " and trunc(payment_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate.HasValue)
                {
                    string end = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(end);
                    conditions += " and trunc(payment_date)<=to_date(?,'yyyy-MM-dd')";
                }
                if (PayMethod.HasValue)
                {
                    parameters.Add(PayMethod);
                    conditions += string.Format("AND t.PAYMENT_METHOD = ? ");
                }
                if (!string.IsNullOrEmpty(PaymentNumber))
                {
                    parameters.Add(PaymentNumber);
                    conditions += string.Format("AND t.PAYMENT_NUM = ? ");
                }
                if (!string.IsNullOrEmpty(PaymentAccountName))
                {
                    parameters.Add(PaymentAccountName);
                    conditions += string.Format("AND t.PAYMENT_ACCOUNT = ? ");
                }
                if (!string.IsNullOrEmpty(Payer))
                {
                    parameters.Add(Payer);
                    conditions += string.Format("AND t.PAYMENT_USER = ? ");
                }
                if (ServiceProviderId.HasValue)
                {
                    parameters.Add(ServiceProviderId);
                    conditions += " and t.service_provider_id = ?";
                }
                // rownum<=100 is part of the WHERE clause, so at most 100 payments come back.
                conditions = conditions + "   and rownum<=100  order by t.service_provider_id desc";
                // Dates come back as text to the minute through to_char. The provider name comes
                // from a left join, so a payment with no matching provider still appears, with an
                // empty name.
                string str = string.Format(@"
                                select t.id,
                                t.service_provider_id,
                                sp.name provider_name,
                                t.payment_num,
                                to_char(t.payment_date,'yyyy-mm-dd hh24:mi') as payment_date,
                                t.amount,
                                t.description,
                                t.create_user, 
                                to_char(t.create_date,'yyyy-mm-dd hh24:mi') as create_date,
                                t.modify_user,
                                to_char(t.modify_date,'yyyy-mm-dd hh24:mi') as modify_date,
                                t.status,
                                t.memo,
                                t.payment_method, 
                                t.payment_user,
                                t.payment_account
                           from T_SERVICE_PROVIDER_PAYMENT t
                           left join t_service_provider sp
                             on t.service_provider_id = sp.id
                            where 1=1  {0}
                                    ", conditions);

                if (!string.IsNullOrEmpty(str))
                {
                    // Empties the current grid before the background load starts.
                    DataTable?.Clear();
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        try
                        {
                            // DoWork runs on a worker thread; the table from DataRequest.Query
                            // reaches the completion handler through e.Result.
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
                        // If DoWork caught an exception, e.Result is null, so DataTable stays null
                        // until the next successful query.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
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
                // Opens the dialog without setting an Id, unlike Detail.
                ServiceProviderBillAddPaymentWindow w = new ServiceProviderBillAddPaymentWindow();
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
        private void Detail()
        {
            try
            {
                // Row is read without a null check; with no selection the indexer throws, and the
                // catch below shows the message instead of opening the dialog.
                ServiceProviderBillAddPaymentWindow w = new ServiceProviderBillAddPaymentWindow();
                ((ServiceProviderBillAddPaymentWindowViewModel)w.DataContext).Id = Row["ID"].Convert<int?>();
                ((ServiceProviderBillAddPaymentWindowViewModel)w.DataContext).ServiceProviderId = Row["SERVICE_PROVIDER_ID"].Convert<int?>();
                // ShowDialog returns true only when the dialog sets DialogResult to true;
                // otherwise nothing is reloaded.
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
        /// 删除勾选的付款记录, 成功后刷新
        /// </summary>
        public void Delete()
        {
            try
            {
                // Builds one {"id": n} dictionary for each checked row, so checked rows 12 and 15
                // become [{"id":12},{"id":15}]. The cast to object lets ToList produce the
                // List<object> that is serialized below.
                List<object> par = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => (object)new Dictionary<string, long> { { "id", long.Parse(i["ID"].ToString()) } }).ToList();
                if (par.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // Nothing is posted unless the user confirms with OK; Cancel leaves every row as
                // it is.
                if (MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Data"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // The post runs on the calling thread; only a Status of "success" triggers the
                    // reload, and any other status shows the server's Message.
                    var response = DataRequest.Post<int?>("/serviceProviderBill/payment/delete", JsonConvert.SerializeObject(par), 60000, true);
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
