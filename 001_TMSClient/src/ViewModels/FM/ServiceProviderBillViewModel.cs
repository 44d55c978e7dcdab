/*
 * Backs the service provider bill list. Query turns the filter properties into SQL conditions with
 * positional parameters, runs the query on a BackgroundWorker through DataRequest.Query and
 * publishes the rows in DataTable for the view. The constructor sets MenuVisible from the
 * W_ServiceProviderBill permission, wires six commands and loads the list once. Add, Update and
 * ImportWindow open ServiceProviderBillImportWindow as a dialog and re-query when it returns true;
 * Update first hands the selected Row's ID to the dialog's view model. Delete posts the IDs of
 * checked rows to the server, and Export writes the loaded table to Excel under localized headers.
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
    /// <summary>
    /// Every setter raises PropertyChanged by name, so the view's bindings refresh whenever a
    /// filter, the selection or the loaded table is replaced.
    /// </summary>
    class ServiceProviderBillViewModel: NotificationObject
    {
        /// <summary>
        /// Backing field for IsLoading, which is set to true at the start of the background query
        /// and to false by its completion handler.
        /// </summary>
        private bool _isLoading = false;
        public ServiceProviderBillViewModel()
        {

            // The menu visibility is decided once here from the permission check; nothing else in
            // this class changes it.
            if (UserPermition.HasPermition("W_ServiceProviderBill"))
            {
                MenuVisible = Visibility.Visible;
            }
            else
            {
                MenuVisible = Visibility.Collapsed;
            }
            // The commands are built without a CanExecute delegate, so they are always enabled and
            // each method handles a missing selection itself.
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand(Update);
            DeleteCommand = new DelegateCommand(Delete);
            ImportCommand = new DelegateCommand(ImportWindow);
            ExportCommand = new DelegateCommand(Export);
            // The first load runs with every filter null, so only the 100-row limit and the
            // descending id order apply.
            Query();
        }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }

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
        /// Holds the rows of the last completed query; Delete reads its IsSelected and ID columns
        /// and Export writes it out, so both act on whatever that query returned.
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
        /// Inclusive lower bound on the day a bill was created; null leaves the lower end open.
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
        /// Inclusive upper bound: trunc drops the time from create_date, so bills created at any
        /// hour of the end day still match.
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

        /// <summary>
        /// Searched as a substring, because Query wraps the value in % wildcards for LIKE.
        /// </summary>
        private string _billNum;
        public string BillNum
        {
            get
            {
                return _billNum;
            }
            set
            {
                _billNum = value;
                this.RaisePropertyChanged("BillNum");
            }
        }

        /// <summary>
        /// Null means no provider filter is added.
        /// </summary>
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
        /// Exact match against the bill's item rows; a bill is kept when any one of its items
        /// carries this waybill number.
        /// </summary>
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

        /// <summary>
        /// Compared for equality with transfer_num on the bill's item rows.
        /// </summary>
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
        /// The grid row currently selected; Update reads its ID. This is separate from the
        /// IsSelected check boxes that Delete uses.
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

        /// <summary>
        /// Builds the conditions and their parameter list together and then starts the background
        /// load; the grid shows the new rows only once the worker completes.
        /// </summary>
        public void Query()
        {
            try
            {
                // Values bind to the ? markers by position, so every condition below adds exactly
                // one value, in the same order as its marker.
                List<object> parameters = new List<object>();
                string conditions = "";
                if (BeginDate.HasValue)
                {
                    // Formats the date as 'yyyy-MM-dd' with the invariant culture, so to_date
                    // reads it the same way whatever the current culture is.
                    string begin = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(begin);
                    conditions += " and trunc(spb.create_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate.HasValue)
                {
                    string end = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(end);
                    conditions += " and trunc(spb.create_date)<=to_date(?,'yyyy-MM-dd')";
                }
                // For example, BillNum "A12" binds "%A12%" and matches every bill number that
                // contains A12.
                if (!string.IsNullOrEmpty(BillNum))
                {
                    parameters.Add("%" + BillNum + "%");
                    conditions += "AND SPB.BILL_NUM like ?";
                }

                if (!string.IsNullOrEmpty(WaybillNumber))
                {
                    parameters.Add(WaybillNumber);
                    // The IN subquery filters through the item table, so a bill with several
                    // matching items still appears only once.
                    conditions += " and spb.id in (select spbi.bill_id from t_service_provider_bill_item spbi where spbi.waybill_num = ?)";
                }
                if (!string.IsNullOrEmpty(TransportNumber))
                {
                    parameters.Add(TransportNumber);
                    conditions += " and spb.id in (select spbi.bill_id from t_service_provider_bill_item spbi where spbi.transfer_num = ?)";
                }
                if (ServiceProviderId.HasValue)
                {
                    parameters.Add(ServiceProviderId);
                    conditions += " and spb.service_provider_id  = ?";
                }
                // ORDER BY is appended after every filter because it must follow the WHERE
                // conditions inside the inner select.
                conditions = conditions + " order by spb.id desc";
                // The sorted query is wrapped so that rownum keeps the 100 newest matching
                // bills.
                // diff_count counts items whose diff_weight is not zero, and nvl turns an empty
                // sum into 0.
                string str = string.Format(@"
                                select * from (select spb.id,
                                       spb.service_provider_id,
                                       sp.name as service_provider_name,
                                       spb.bill_num,
                                       spb.amount,
                                       spb.order_count,
                                       spb.original_amount,
                                       spb.currency,
                                       spb.exchange_rate,
                                       spb.create_user,
                                       to_char(spb.create_date,'yyyy-mm-dd hh24:mi') as create_date,
                                       spb.status,
                                       spb.payment_status,
                                       spb.memo,
                                        （select  nvl(sum(1),0) from t_service_provider_bill_item  spbi where  spbi.diff_weight!=0 and spbi.bill_id = spb.id） as diff_count,
                                       (select nvl(sum(spbi.weight),0) from t_service_provider_bill_item spbi where spbi.bill_id =spb.id ) as total_weight
                                       from t_service_provider_bill spb
                                       left join t_service_provider sp
                                            on sp.id = spb.service_provider_id
                                       where 1=1
                                    {0}) where rownum<=100
                                    ", conditions);

                if (!string.IsNullOrEmpty(str))
                {
                    // The query runs on a worker thread so the window stays responsive; in WPF,
                    // RunWorkerCompleted runs back on the thread that started the worker.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        try
                        {
                            IsLoading = true;
                            // parameters.ToArray() passes the values in the order they were added;
                            // the returned table reaches the completion handler through e.Result.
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
                        // If DoWork caught an exception, e.Result stays null, so DataTable becomes
                        // null, and Export then shows its data-required prompt.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Empties the current table right away so old rows vanish; when the worker
                    // finishes, the table is replaced rather than refilled.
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
                // Add and ImportWindow open the same dialog without setting an Id, unlike Update.
                ServiceProviderBillImportWindow w = new ServiceProviderBillImportWindow();
                // ShowDialog returns true only when the dialog sets DialogResult to true, so a
                // closed or cancelled dialog skips the reload.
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
        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                // Convert<int?> turns the ID cell into a nullable int, which is set on the
                // dialog's view model before ShowDialog so the dialog opens with that bill's Id.
                id = Row["ID"].Convert<int?>();
                try
                {
                    ServiceProviderBillImportWindow w = new ServiceProviderBillImportWindow();
                    ((ServiceProviderBillImportWindowViewModel)w.DataContext).Id = id;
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
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        public void Delete()
        {
            try
            {
                // Takes the ID of each row whose IsSelected cell parses as true. bool.Parse
                // accepts only "True" or "False" text; a null table or any other cell value throws
                // into the catch below.
                List<string> listId = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) == true).Select(i => i["ID"].ToString()).ToList();
                if (listId.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        List<object> par = new List<object>();
                        foreach (string item in listId)
                        {
                            // Each ID becomes its own {"id": n} object, so checked rows 7 and 9
                            // serialize to [{"id":7},{"id":9}].
                            Dictionary<string, long> dic = new Dictionary<string, long>();
                            dic.Add("id", long.Parse(item.ToString()));
                            par.Add(dic);
                        }
                        string json = JsonConvert.SerializeObject(par);
                        // The post runs on the calling thread, so the window waits for the reply.
                        // Only a Status of "success" counts as deleted and triggers the reload;
                        // any other status shows the server's Message.
                        var response = DataRequest.Post<int?>("/serviceProviderBill/delete", json, 60000, true);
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
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public void ImportWindow()
        {
            try
            {
                ServiceProviderBillImportWindow w = new ServiceProviderBillImportWindow();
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
        /// Needs a loaded table with columns. Each ExcelGridTextColumn pairs a localized header
        /// with a column name from the query, listed in export order.
        /// </summary>
        private void Export()
        {

            try
            {
                if (DataTable == null || DataTable.Columns.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }
                // The column names are upper case, matching how the query's lower-case aliases are
                // read back as DataTable columns elsewhere in this class (ID, IsSelected).
                var gridColumns = new List<Export.ExcelGridTextColumn>()
                {
                     new Export.ExcelGridTextColumn(Language.Get("Lang.CreateTime"), "CREATE_DATE")//创建日期
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.BillName"), "BILL_NUM")//账单号
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.State"), "STATUS", value => ResourceUtils.Status("PaymentStatus", value))
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.TotalBillWeight"), "TOTAL_WEIGHT")//账单总重量
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.TotalBills"), "ORDER_COUNT")//账单总票数
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.TheTotalAmountOfTheBill"), "AMOUNT")//账单总金额（RMB）
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.BillCurrency"), "CURRENCY")//账单币种
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.ExchangeRate"), "EXCHANGE_RATE")
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.LocalCurrencyAmount"), "ORIGINAL_AMOUNT")//账单当地金额
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.DifferenceTicket"), "DIFF_COUNT")//差异票数
                    ,new Export.ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO")
                };

                ExportUtils.ToExcel(DataTable, gridColumns, Language.Get("Lang.ServiceProviderBill"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
