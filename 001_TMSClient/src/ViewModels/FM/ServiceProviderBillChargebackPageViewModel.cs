/*
 * Loads up to 100 service provider payment records for a list page, filtered by payment date
 * range, bill number and provider, and opens a window for adding a record. Query builds the WHERE
 * clause and its positional parameters side by side. It then runs the request on a
 * BackgroundWorker and swaps the result into the bound DataTable when the work completes. The
 * constructor sets menu visibility from the user's permission and runs Query once, and Add runs it
 * again after a successful dialog.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using TMS.Client.Utils;
using TMS.Client.Views.FM;

namespace TMS.Client.ViewModels.FM
{
    class ServiceProviderBillChargebackPageViewModel : NotificationObject
    {
        private DataTable _dataTable;
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private string _billNum;
        private int? _serviceProviderId;
        private string _waybillNumber;
        private string _transportNumber;
        private DataRowView _row;
        private Visibility _menuVisible;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        /// <summary>
        /// The worker sets this to true, and the completion handler sets it back to false.
        /// </summary>
        bool _isLoading = false;

        public ServiceProviderBillChargebackPageViewModel()
        {
            // Users with the W_ServiceProviderPayment permission see the menu. Everyone else gets
            // it collapsed, so it takes no layout space.
            if (UserPermition.HasPermition("W_ServiceProviderPayment"))
                this.MenuVisible = Visibility.Visible;
            else
                this.MenuVisible = Visibility.Collapsed;

            this.AddCommand = new DelegateCommand(Add);
            this.QueryCommand = new DelegateCommand(Query);
            // Querying in the constructor, before any filter is set, fills the page with the
            // latest records as soon as it opens.
            this.Query();
        }
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }
      
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; RaisePropertyChanged("BeginDate"); }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; RaisePropertyChanged("EndDate"); }
        }
        public string BillNum
        {
            get { return _billNum; }
            set { _billNum = value;RaisePropertyChanged("BillNum"); }
        }
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value;RaisePropertyChanged("ServiceProviderId"); }
        }
        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set { _waybillNumber = value;RaisePropertyChanged("WaybillNumber"); }
        }
        public string TransportNumber
        {
            get { return _transportNumber; }
            set { _transportNumber = value;RaisePropertyChanged("TransportNumber"); }
        }
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value;RaisePropertyChanged("Row"); }
        }

        public Visibility MenuVisible { get { return this._menuVisible; } set { this._menuVisible = value; RaisePropertyChanged("MenuVisible"); } }

        //查询
        public void Query()
        {
            try
            {
                // Each filter appends one ? placeholder to sqlString and its value to parameters
                // in the same order, which keeps the two lists aligned. For example, a begin date
                // of 5 January 2020 plus bill number AB gives parameters ["2020-01-05", "%AB%"].
                List<Object> parameters = new List<Object>();
                String sqlString = "";
                if (BeginDate.HasValue)
                {
                    // Formats the date as year-month-day whatever the current culture, e.g.
                    // 5 January 2020 becomes "2020-01-05".
                    String value = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(value);
                    // trunc drops the time part, so both bounds compare whole days, and the end
                    // date includes records from any time on that day.
                    sqlString += " and trunc(spb.payment_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate.HasValue)
                {
                    String value = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(value);
                    sqlString += " and trunc(spb.payment_date)<=to_date(?,'yyyy-MM-dd')";
                }

                if (!String.IsNullOrEmpty(BillNum))
                {
                    // Wrapping the bill number in % makes this a contains match, so AB finds XAB1.
                    parameters.Add($"%{BillNum}%");
                    sqlString += " AND SPB.BILL_NUM like ?";
                }
              
                if (ServiceProviderId.HasValue)
                {
                    parameters.Add(ServiceProviderId);
                    sqlString += " and spb.service_provider_id = ?";
                }
           
                // Sorting inside the subquery and limiting rownum outside returns the 100 highest
                // ids. Applying rownum at the same level as the sort would cut rows before they
                // were sorted.
                sqlString += " order by spb.id desc";
                String sql = $@"
                                select * from (select spb.id,
                                       spb.service_provider_id,
                                       sp.name as service_provider_name,
                                       spb.bill_num,
                                       spb.amount,
                                       to_char(spb.payment_date,'yyyy-mm-dd hh24:mi') as payment_date,
                                       spb.description,
                                       spb.create_user,
                                       to_char(spb.create_date,'yyyy-mm-dd hh24:mi') as create_date,
                                       spb.status,
                                       spb.memo
                                       from t_service_provider_payment spb
                                       left join t_service_provider sp
                                            on sp.id = spb.service_provider_id
                                       where 1=1
                                    {sqlString}) where rownum<=100
                                    ";
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    // DoWork runs on a pool thread. If the query throws, e.Result stays null, and
                    // the completion handler then sets DataTable to null.
                    backgroundWorker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            this.IsLoading = true;
                            DataTable dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Because the worker is started from the UI thread, RunWorkerCompleted runs
                    // back on it, and DataTable and IsLoading are replaced there.
                    backgroundWorker.RunWorkerCompleted += (sender, e) =>
                    {
                        this.DataTable = (DataTable)e.Result;
                        this.IsLoading = false;
                    };
                    // The old rows are cleared right away, so the grid is empty while the new
                    // query runs.
                    this.DataTable?.Clear();
                    backgroundWorker.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Add()
        {
            try
            {
                ServiceProviderBillAddChargebackWindow window = new ServiceProviderBillAddChargebackWindow();
                // Only a true dialog result triggers a reload; closing the window any other way
                // keeps the current list.
                if (window.ShowDialog() == true)
                {
                    this.Query();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
