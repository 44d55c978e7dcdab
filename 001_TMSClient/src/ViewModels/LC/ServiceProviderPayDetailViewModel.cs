/*
 * Backs a page showing one service provider's transaction rows and running balance. Query first
 * refreshes the provider's totals through CalPrice, then loads the transaction rows into DataList
 * on a background worker, and the grid binds to DataList. Add and Update open ServiceAddWindow
 * with the provider id and the current Balance, and reload through Query when the dialog returns
 * true. Delete posts the selected ids to the server, removes those rows locally and recomputes the
 * totals. Export hands DataList and a fixed column list to ExportWindow. ServiceId must be set
 * before Loaded runs, or nothing is queried.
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
using System.Windows.Controls;
using TMS.Client.Data;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.FM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.LC
{
    /// <summary>
    /// Each property setter raises PropertyChanged under its own name, so assigning a value, even
    /// the same DataTable instance, refreshes every binding to that property.
    /// </summary>
    class ServiceProviderPayDetailViewModel : NotificationObject
    {
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }

        private string _aymentAccountName;
        public string PaymentAccountName
        {
            get { return _aymentAccountName; }
            set { _aymentAccountName = value; RaisePropertyChanged("PaymentAccountName"); }
        }
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set { _dataList = value; RaisePropertyChanged("DataList"); }
        }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }
        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; RaisePropertyChanged("SelectedIndex"); }
        }
        private bool? _isLoading;
        public bool? IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }
        private int? _serviceId;
        public int? ServiceId
        {
            get { return _serviceId; }
            set { _serviceId = value; RaisePropertyChanged("ServiceId"); }
        }

        private string _serviceName;
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; RaisePropertyChanged("ServiceName"); }
        }

        /// <summary>
        /// Balance and the five totals below start at 0 and keep that value until CalPrice finds
        /// the provider row. Balance is also passed to ServiceAddWindow as BeforeAmount.
        /// </summary>
        private double? _balance = 0;
        public double? Balance
        {
            get { return _balance; }
            set { _balance = value; RaisePropertyChanged("Balance"); }
        }

        private double? _preChage = 0;
        public double? PreChage
        {
            get { return _preChage; }
            set { _preChage = value; RaisePropertyChanged("PreChage"); }
        }

        private double? _toRefund = 0;
        public double? ToRefund
        {
            get { return _toRefund; }
            set { _toRefund = value; RaisePropertyChanged("ToRefund"); }
        }

        private double? _writtenOff = 0;
        public double? WrittenOff
        {
            get { return _writtenOff; }
            set { _writtenOff = value; RaisePropertyChanged("WrittenOff"); }
        }

        private double? _transferAmount = 0;
        public double? TransferAmount
        {
            get { return _transferAmount; }
            set { _transferAmount = value; RaisePropertyChanged("TransferAmount"); }
        }

        private double? _billAmount = 0;
        public double? BillAmount
        {
            get { return _billAmount; }
            set { _billAmount = value; RaisePropertyChanged("BillAmount"); }
        }

        private double? _shouldPay = 0;
        public double? ShouldPay
        {
            get { return _shouldPay; }
            // Negative values are stored as 0, so setting -12.5 leaves 0. Null passes through
            // unchanged, because a null compared with 0 is false.
            set { _shouldPay = value; if (_shouldPay < 0) { _shouldPay = 0; } RaisePropertyChanged("ShouldPay"); }
        }

        public DelegateCommand UpdateCommand { get; set; }
        public DelegateCommand LoadedCommand { get; set; }
        public DelegateCommand UnLoadedCommand { get; set; }
        public DelegateCommand RowDoubleClickCommand { get; set; }
        public DelegateCommand AddCommand { get; set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand<DataGrid> ExportsCommand { get; private set; }
        /// <summary>
        /// Binds each command to its handler method; ExportsCommand receives the DataGrid as its
        /// parameter.
        /// </summary>
        public ServiceProviderPayDetailViewModel()
        {
            UpdateCommand = new DelegateCommand(Update);
            LoadedCommand = new DelegateCommand(Loaded);
            UnLoadedCommand = new DelegateCommand(UnLoaded);
            DeleteCommand = new DelegateCommand(Delete);
            ExportsCommand = new DelegateCommand<DataGrid>(Export);
            AddCommand = new DelegateCommand(Add);
        }
        private void Add()
        {
            // The dialog's DataContext is cast to ServiceAddWindowViewModel and receives the
            // provider id, Add mode, the current Balance as the starting amount, and both enable
            // flags set to true.
            ServiceAddWindow win = new ServiceAddWindow();
            (win.DataContext as ServiceAddWindowViewModel).ServiceProviderId = ServiceId;
            (win.DataContext as ServiceAddWindowViewModel).Type = "Add";
            (win.DataContext as ServiceAddWindowViewModel).BeforeAmount = Balance;
            (win.DataContext as ServiceAddWindowViewModel).IsEnabled1 = true;
            (win.DataContext as ServiceAddWindowViewModel).IsEnabled2 = true;
            win.ShowDialog();
            // ShowDialog blocks until the window closes. Only a true DialogResult triggers Query,
            // which reloads both the totals and the rows.
            if (win.DialogResult == true)
            {
                Query();
            }
        }
        public void Delete()
        {
            try
            {
                if (DataList == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                    return;
                }
                // The selection is read from each row's IsSelected column. bool.Parse throws on
                // any text other than True or False, and the outer catch reports that error.
                List<DataRow> rows = DataList.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (rows.Count > 0)
                {
                    string exception = "";
                    var dataList = new List<object>();
                    List<DataRow> sourceList = new List<DataRow>();
                    MessageBoxResult dr = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.ServiceTransaction"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (dr == MessageBoxResult.OK)
                    {
                        // Each selected id becomes a one-entry dictionary, so rows with IDs 12 and
                        // 15 serialize as [{"id":12},{"id":15}].
                        foreach (DataRow row in rows)
                        {
                            Dictionary<string, long> dict = new Dictionary<string, long>();
                            dict.Add("id", long.Parse(row["ID"].ToString()));
                            dataList.Add(dict);
                            sourceList.Add(row);
                        }
                        try
                        {
                            string requestJson = JsonConvert.SerializeObject(dataList);
                            // The third argument is 5 * 60 * 1000 = 300000.
                            Result<int?> result = DataRequest.Post<int?>("/serviceProvider/transactionDelete", requestJson, 5 * 60 * 1000, true);
                            if (result.Status == "success")
                            {
                                if (string.IsNullOrEmpty(exception))
                                {
                                    Toast.Show(Language.Get("Lang.DeleteSuccess"));
                                }
                                else
                                {
                                    TextWindow win = new TextWindow();
                                    win.Text = exception;
                                    win.ShowDialog();
                                }
                                // Rows are removed locally only after the server reports success,
                                // so a failed request leaves the grid unchanged.
                                foreach (DataRow row in sourceList)
                                {
                                    DataList.Rows.Remove(row);
                                }
                                // CalPrice re-reads the totals from the database so Balance
                                // reflects the deletion. DataList is then replaced with a fresh
                                // table built from its default view, and the setter's notification
                                // rebinds the grid.
                                CalPrice();
                                DataList = DataList.DefaultView.ToTable();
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
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Export(DataGrid grid)
        {
            // A null or column-less table, such as one left before the first query finishes, stops
            // the export here.
            if (DataList == null || DataList.Columns.Count == 0)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TransactionDate"), "TRANSFER_DATE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TransactionAmount"), "AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Transferor"), "CREATE_USER"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ReferenceNo"), "REFERENCE_NO"));
            // SYSTEM_ACCOUNT is exported twice: this column maps the stored value through
            // ResourceUtils.DataSource with a DynamicDataProvider, and the next column keeps the
            // value as stored.
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.BankName"), "SYSTEM_ACCOUNT", new ExcelGridConverter(value => ResourceUtils.DataSource(new DynamicDataProvider(), value))));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.SystemAccount"), "SYSTEM_ACCOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.OtherAccounts"), "OTHER_ACCOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
            ExportWindow win = new ExportWindow();
            (win.DataContext as ViewModels.WIN.ExportViewModel).DataSouce = DataList;
            (win.DataContext as ViewModels.WIN.ExportViewModel).Columns = columns;
            (win.DataContext as ViewModels.WIN.ExportViewModel).Name = Language.Get("Lang.ServiceBalance");
            // Show is non-modal, so the page stays usable while the export window is open.
            win.Show();
        }
        private void Loaded()
        {
            // Without a provider id there is nothing to filter by, so the page stays empty.
            if (ServiceId == null)
            {
                return;
            }
            else
                Query();
        }
        private void UnLoaded()
        {
        }
        private void Query() 
        {
            try {
                // Totals are refreshed synchronously on the calling thread before the row fetch
                // starts, so Balance can update before the grid does.
                CalPrice();
                // ServiceId is interpolated into the SQL text. Rows come back ordered by transfer
                // date, with both dates already formatted as strings by TO_CHAR.
                string sql = $@" 
                               SELECT T.ID,T.AMOUNT,
                                       T.CREATE_USER,
                                       TO_CHAR(T.CREATE_DATE,'YYYY-MM-DD HH24:MI:SS')CREATE_DATE,
                                       T.MEMO,
                                       T.REFERENCE_NO,
                                       T.SYSTEM_ACCOUNT,
                                       T.OTHER_ACCOUNT, 
                                TO_CHAR(T.TRANSFER_DATE,'YYYY-MM-DD')TRANSFER_DATE
                                  FROM T_SERVICE_PROVIDER_TRANSACTION T WHERE T.SERVICE_PROVIDER_ID ={ServiceId} ORDER BY T.TRANSFER_DATE";
                if (!string.IsNullOrEmpty(sql)) {
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (object sender, DoWorkEventArgs e) => {
                        try {
                            IsLoading = true;
                            // Delete and Update later read an IsSelected column from the rows
                            // returned here.
                            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        } catch (Exception ex) {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Runs after DoWork finishes. If DoWork caught an exception, e.Result was
                    // never set and DataList becomes null, a case that Delete, Update and Export
                    // each check for.
                    bw.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
                        DataList = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Existing rows are cleared before the worker starts, so stale data disappears
                    // while the new rows load.
                    DataList?.Clear();
                    bw.RunWorkerAsync();
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
           
        }

        private void CalPrice() 
        {
            // For provider ServiceId, five correlated subqueries sum transaction amounts
            // (PreChage), refund amounts (ToRefund), payment items whose payment method is 8
            // (WrittenOff), payment items with any other method (TransferAmount) and bill amounts
            // (BillAmount). nvl turns an empty sum into 0.
            string sql = $@"
                                                select (select nvl(sum(t.amount), 0) 
                                                           from t_service_provider_transaction t
                                                          where t.service_provider_id = c.id) PreChage,
                                                        (select nvl(sum(r.refund_amount), 0) 
                                                           from t_service_provider_refund r
                                                          where r.service_provider_id = c.id) ToRefund,
                                                        (SELECT nvl(SUM(J.PAYMENT_AMOUNT), 0) 
                                                           FROM T_SERVICE_PROVIDER_PAY_ITEM J, T_SERVICE_PROVIDER_PAYMENT P
                                                          WHERE J.PAYMENT_ID = P.ID
                                                            and p.payment_method = 8
                                                            and p.service_provider_id = c.id) WrittenOff,
                                                        (SELECT nvl(SUM(J.PAYMENT_AMOUNT), 0) 
                                                           FROM T_SERVICE_PROVIDER_PAY_ITEM J, T_SERVICE_PROVIDER_PAYMENT P
                                                          WHERE J.PAYMENT_ID = P.ID
                                                            and p.payment_method != 8
                                                            and p.service_provider_id = c.id) TransferAmount,
                                                        (select nvl(sum(sb.amount), 0) 
                                                           from t_service_provider_bill sb
                                                          where sb.service_provider_id = c.id) BillAmount
                                                   from t_service_provider c
                                                  where c.Id ={ServiceId}";
            var dic = DataRequest.QueryDictionary(sql, true);
            // An empty result leaves every total and Balance at its previous value. The keys are
            // read in upper case because the unquoted aliases come back upper-cased, as in
            // PRECHAGE.
            if (dic.Count > 0)
            {
                PreChage = Converter.Convert<double?>(dic["PRECHAGE"]);
                ToRefund = Converter.Convert<double?>(dic["TOREFUND"]);
                WrittenOff = Converter.Convert<double?>(dic["WRITTENOFF"]);
                TransferAmount = Converter.Convert<double?>(dic["TRANSFERAMOUNT"]);
                BillAmount = Converter.Convert<double?>(dic["BILLAMOUNT"]);
                // Balance is BillAmount - TransferAmount - PreChage - ToRefund, rounded to 2
                // places. For example, 1000 - 300 - 200 - 50 = 450. Under nullable arithmetic, any
                // null total makes d null before the conversion.
                double? a, c, g, d;
                a = BillAmount - TransferAmount;
                c = a - PreChage;
                g = ToRefund;
                d = c - g;
                Balance = new double?(Math.Round(Converter.Convert<double>(d), 2));
            
            }
        }
        private void Update() 
        {
            try {
                ServiceAddWindow win = new ServiceAddWindow();
                // ids is a deferred query that Any, Count and First each evaluate again. A null
                // DataList yields null here, which is treated the same as no selection.
                var ids = DataList?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"]);
                if (ids == null || !ids.Any()) {
                    MessageBox.Show(Language.Get("Lang.Alert.Select","Lang.Data"));
                    return;
                }
                // Exactly one selected row is required, because only the first ID is passed to the
                // dialog.
                if (ids.Count()>1) {
                    MessageBox.Show(Language.Get("Lang.PleaseSelectOneData"));
                    return;
                }
                (win.DataContext as ServiceAddWindowViewModel).ServiceProviderId = ServiceId;
                (win.DataContext as ServiceAddWindowViewModel).ServiceProviderTransactionId =Converter.Convert<int>(ids.First());
                (win.DataContext as ServiceAddWindowViewModel).Type = "Update";
                (win.DataContext as ServiceAddWindowViewModel).BeforeAmount = Balance;
                (win.DataContext as ServiceAddWindowViewModel).IsEnabled1 = false;
                (win.DataContext as ServiceAddWindowViewModel).IsEnabled2 = true;
                // Update mode passes the selected ID as an int and sets IsEnabled1 to false,
                // unlike Add. A true DialogResult reloads the page through Query.
                win.ShowDialog();
                if (win.DialogResult == true) {
                    Query();
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
