/*
 * Backs a WPF window for building or editing one service provider bill: it loads a saved bill,
 * imports the provider's lines, matches them to orders, and posts the result to the server. Query
 * rebuilds the DataTable grid, and, when Id is set, fills it and the header fields from the saved
 * bill. AddDetails then reads lines from a details dialog into Data and turns each into a grid
 * row, looking up its order with the chosen matching method. CostTrial asks the server for a
 * forecast cost for each selected row on background threads and flags each row against the
 * configured tolerances. Add checks the header and every row, totals the costs and posts the whole
 * bill in one request; Delete and Export work on the same DataTable.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Models.Settings;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Commands;
using Export;

#endregion

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// View model bound to the bill import window; each property setter raises PropertyChanged so
    /// bound controls refresh when a value is replaced.
    /// </summary>
    class ServiceProviderBillImportWindowViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private int? _id;
        private string _billNum;
        private int? _serviceProviderId;
        private int? _matchingMethod;
        private string _currency;
        private decimal? _exchangeRate;
        private DateTime? _createDate;
        private int? _billingStatus;
        private string _memo;
        /// <summary>
        /// Grid rows of the bill being edited; Query replaces this table, and AddDetails, Delete,
        /// CostTrial, Export and Add all read or change it.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Raw lines returned by the details dialog in AddDetails, kept apart from the grid rows
        /// built from them.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// Grid row bound to the view; no method here reads it.
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Commands are created in the constructor and bound by the view; each one forwards to one
        /// private or public method below.
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }

        public DelegateCommand<Window> CloseCommand{ get; private set; }

        public DelegateCommand AddDetailsCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }

        public DelegateCommand DateClickCommand { get; private set; }
        public DelegateCommand CurrencyCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }

        public DelegateCommand CostTrialCommand { get; private set; }


        /// <summary>
        /// Every access calls SerializeUtils.Get, so CostTrial reads the WeightError and CostError
        /// tolerances afresh for each row it compares.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }

        /// <summary>
        /// Key of a saved bill; Query loads header and items only when this is greater than zero,
        /// so a null or zero Id yields an empty grid.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value; this.RaisePropertyChanged("Id"); }
        }

        public string BillNum
        {
            get { return _billNum; }
            set { _billNum = value; this.RaisePropertyChanged("BillNum"); }
        }

        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; this.RaisePropertyChanged("ServiceProviderId"); }
        }

        /// <summary>
        /// Chooses the order column used to find each imported line: 0 matches the waybill number,
        /// 1 the transfer number, and any other value, null included, the reference number.
        /// </summary>
        public int? MatchingMethod
        {
            get { return _matchingMethod; }
            set { _matchingMethod = value; this.RaisePropertyChanged("MatchingMethod"); }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; this.RaisePropertyChanged("Currency"); }
        }

        /// <summary>
        /// Rate copied from the details dialog; AddDetails multiplies each provider cost by it, and
        /// Add rejects a null or negative rate but allows zero.
        /// </summary>
        public decimal? ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value; this.RaisePropertyChanged("ExchangeRate"); }
        }

        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; this.RaisePropertyChanged("CreateDate"); }
        }

        public int? BillingStatus
        {
            get { return _billingStatus; }
            set { _billingStatus = value; this.RaisePropertyChanged("BillingStatus"); }
        }

        public string Memo
        {
            get { return _memo; }
            set { _memo = value; this.RaisePropertyChanged("Memo"); }
        }

        /// <summary>
        /// Replacing the table, as Query does, raises PropertyChanged so the grid binds to the new
        /// instance.
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; this.RaisePropertyChanged("DataTable"); }
        }

        /// <summary>
        /// Set in AddDetails from the dialog's table before its rows are copied into DataTable.
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set { _data = value; this.RaisePropertyChanged("Data"); }
        }

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; this.RaisePropertyChanged("Row"); }
        }


        /// <summary>
        /// DownloadTemplateCommand and CurrencyCommand are left unassigned here, so they stay null.
        /// </summary>
        public ServiceProviderBillImportWindowViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(this.Add);
            CloseCommand = new DelegateCommand<Window>(this.CloseWindown);
            ExportCommand = new DelegateCommand(this.Export);
            DeleteCommand = new DelegateCommand(this.Delete);
            DateClickCommand = new DelegateCommand(this.DateClick);
            SettingCommand = new DelegateCommand(this.Setting);
            CostTrialCommand = new DelegateCommand(this.CostTrial);
            QueryCommand = new DelegateCommand(this.Query);
            AddDetailsCommand = new DelegateCommand(this.AddDetails);


        }

        #region 查询数据

        /// <summary>
        /// Always starts from a fresh table, so calling it discards any rows already shown, unsaved
        /// imports included.
        /// </summary>
        private void Query()
        {
            // The grid's column set is fixed here; AddDetails, CostTrial and Export all write or
            // read these exact names, so a renamed column must change everywhere.
            DataTable = new DataTable();
            DataTable.Columns.Add("IsSelected",typeof(bool));
            DataTable.Columns.Add("WAYBILL_NUM",  typeof(string));
            DataTable.Columns.Add("TRANSFER_NUM", typeof(string));
            DataTable.Columns.Add("REFER_NUM", typeof(string));
            DataTable.Columns.Add("WEIGHT", typeof(decimal));
            DataTable.Columns.Add("FEE", typeof(decimal));
            DataTable.Columns.Add("FORECAST_COST", typeof(decimal));
            DataTable.Columns.Add("SERVICEPROVIDER_WEIGHT",typeof(decimal));
            DataTable.Columns.Add("SERVICEPROVIDER_COST", typeof(decimal));
            DataTable.Columns.Add("ORIGINAL_AMOUNT", typeof(decimal));
            DataTable.Columns.Add("DIFF_WEIGHT", typeof(decimal));
            DataTable.Columns.Add("DIFF_AMOUNT", typeof(decimal));
            DataTable.Columns.Add("HINT_INFORMATION", typeof(string));
            DataTable.Columns.Add("SERVICEPROVIDER_MEMO", typeof(string));
            DataTable.Columns.Add("MEMO", typeof(string));
            DataTable.Columns.Add("SERVICEPROVIDER_ID", typeof(Int64));
            DataTable.Columns.Add("SERVICEPROVIDER_FORECAST_COST", typeof(decimal));
            DataTable.Columns.Add("ORDER_ID", typeof(Int64));
            DataTable.Columns.Add("CLIENT_ID", typeof(int));
            DataTable.Columns.Add("COMPARISON_RESULT", typeof(int));

            // New bills have no Id, so they get just the empty table with its columns.
            if (this.Id > 0)
            {
                // The id is passed as a query parameter rather than being formatted into the SQL
                // text.
                var sqlb = string.Format(@"
                                                select t.service_provider_id, 
                                                       t.bill_num,
                                                       t.create_date,
                                                       t.status,
                                                       t.memo
                                                  from t_service_provider_bill t
                                                 where t.id = ?");
                Dictionary<string, object> data = new Dictionary<string, object>();
                data = DataRequest.QueryDictionary(sql: sqlb, args: new object[] { this.Id });
                // Header fields are copied only when the bill number came back non-null; otherwise
                // the header properties keep their previous values.
                if (data["BILL_NUM"] != null)
                {
                    BillNum = Converter.Convert<string>(data["BILL_NUM"]);
                    ServiceProviderId = Converter.Convert<int?>(data["SERVICE_PROVIDER_ID"]);
                    CreateDate = Converter.Convert<DateTime?>(data["CREATE_DATE"]);
                    BillingStatus = Converter.Convert<int?>(data["STATUS"]);
                    Memo = Converter.Convert<string>(data["MEMO"]);
                }

                // Items of the saved bill are read through the bill_id link; the column option
                // asks for the IsSelected column that Delete and CostTrial rely on.
                var sqlt = string.Format(@"select t.*, t.rowid from T_SERVICE_PROVIDER_BILL_ITEM t where t.bill_id = ?");
                DataTable dt = new DataTable();
                dt = DataRequest.Query(sql: sqlt, args: new object[] { this.Id }, column: DataColumnUtils.IsSelectedDefaultFalse);
                // A null or empty result leaves the grid with columns and no rows.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow ds in dt.Rows)
                    {
                        // Stored columns are renamed on copy: AMOUNT becomes FEE,
                        // SERVICE_PROVIDER_WEIGHT and SERVICE_PROVIDER_AMOUNT become
                        // SERVICEPROVIDER_WEIGHT and SERVICEPROVIDER_COST, and DESCRIPTION becomes
                        // SERVICEPROVIDER_MEMO.
                        DataRow drt = DataTable.NewRow();
                        drt["IsSelected"] = ds["IsSelected"];
                        drt["WAYBILL_NUM"] = Converter.Convert<string>(ds["WAYBILL_NUM"]);
                        drt["TRANSFER_NUM"] = Converter.Convert<string>(ds["TRANSFER_NUM"]);
                        drt["WEIGHT"] = Converter.Convert<decimal>(ds["WEIGHT"]);
                        // REFER_NUM, ORDER_ID, CLIENT_ID and the forecast columns are not filled
                        // for saved items, so they stay DBNull until CostTrial or a new import
                        // sets them.
                        drt["FEE"] = Converter.Convert<decimal>(ds["AMOUNT"]);
                        drt["SERVICEPROVIDER_WEIGHT"] = Converter.Convert<decimal>(ds["SERVICE_PROVIDER_WEIGHT"]);
                        drt["SERVICEPROVIDER_COST"] = Converter.Convert<decimal>(ds["SERVICE_PROVIDER_AMOUNT"]);
                        drt["DIFF_WEIGHT"] = Converter.Convert<decimal>(ds["DIFF_WEIGHT"]);
                        drt["DIFF_AMOUNT"] = Converter.Convert<decimal>(ds["DIFF_AMOUNT"]);
                        drt["SERVICEPROVIDER_MEMO"] = Converter.Convert<string>(ds["DESCRIPTION"]);
                        drt["MEMO"] = Converter.Convert<string>(ds["MEMO"]);

                        DataTable.Rows.Add(drt);
                    }
                }

            }
        }

        #endregion

        #region 导入
        /// <summary>
        /// Any exception inside the import, from the dialog, the lookups or row building, is caught
        /// at the end and shown as its message.
        /// </summary>
        private void AddDetails()
        {
            //弹框选择文件
            try
            {

                string strShow = "";

                // A provider must be chosen first because every imported row is stamped with
                // ServiceProviderId.
                if (this.ServiceProviderId == null)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
                    return;
                }

                // Only a dialog closed with DialogResult true is used; cancelling leaves the grid
                // as it is.
                Views.FM.ServiceProviderBillingDetailsWindow wins = new Views.FM.ServiceProviderBillingDetailsWindow();

                if (wins.ShowDialog() == true)
                {
                    // The dialog's view model supplies the lines, the exchange rate and the
                    // currency together, so all three describe the same import.
                    Data = (wins.DataContext as ServiceProviderBillingDetailsViewModel).DataTable;
                    ExchangeRate = (wins.DataContext as ServiceProviderBillingDetailsViewModel).ExchangeRate;
                    Currency = (wins.DataContext as ServiceProviderBillingDetailsViewModel).Currency;
                    // When the dialog returns no lines, the grid is not rebuilt and keeps its
                    // current rows.
                    if (Data.Rows.Count > 0)
                    {

                        // Rebuilds the grid first, so imported rows are appended after a saved
                        // bill's items, or to an empty table for a new bill, and earlier unsaved
                        // imports are dropped.
                        Query();
                        //匹配配置
                        //0：运单号   1：对方转单号  其他：客户参考号
                        for (int i = 0; i < Data.Rows.Count; i++)
                        {
                            // Each line is read by the dialog's column names:
                            // SERVICEPROVIDER_NUMBER for matching, plus weight, cost and memos.
                            var row = Data.Rows[i];
                            DataRow drt = DataTable.NewRow();
                            drt["IsSelected"] = false;
                            // New rows start unselected so Delete and CostTrial ignore them until
                            // ticked.
                            drt["SERVICEPROVIDER_ID"] = this.ServiceProviderId;
                            decimal? SERVICEPROVIDER_WEIGHT = Converter.Convert<decimal?>(row["SERVICEPROVIDER_WEIGHT"]);
                            decimal? SERVICEPROVIDER_COST = Converter.Convert<decimal?>(row["SERVICEPROVIDER_COST"]);
                            drt["SERVICEPROVIDER_WEIGHT"] = SERVICEPROVIDER_WEIGHT;
                            // Cost in bill currency times ExchangeRate, rounded to 2 places; for
                            // example 100.456 at rate 7.1 gives 713.2376, stored as 713.24.
                            // Math.Round defaults to banker's rounding, so an exact half such as
                            // 2.125 becomes 2.12.
                            drt["SERVICEPROVIDER_COST"] = Math.Round(Converter.Convert<decimal>(SERVICEPROVIDER_COST * this.ExchangeRate), 2);
                            // The untranslated cost is kept separately, rounded the same way, so
                            // Add can total the bill in both currencies.
                            drt["ORIGINAL_AMOUNT"] = Math.Round(Converter.Convert<decimal>(SERVICEPROVIDER_COST), 2);
                            drt["SERVICEPROVIDER_MEMO"] = Converter.Convert<string>(row["SERVICEPROVIDER_MEMO"]);
                            drt["MEMO"] = Converter.Convert<string>(row["MEMO"]);

                            //查找运单
                            Dictionary<string, object> data = new Dictionary<string, object>();
                            // Lines with a null or empty number skip the lookup, keep an empty
                            // result, and fall through to the branch that fills numbers from the
                            // line itself.
                            if (row["SERVICEPROVIDER_NUMBER"]==null|| row["SERVICEPROVIDER_NUMBER"].ToString() == "")
                            {
                                drt["HINT_INFORMATION"] = Language.Get("Lang.Alert.NotExist", "Lang.ServiceProviderNumber");
                            }
                            else
                            {
                                string str = "";
                                // Only one of three fixed column names is spliced into the SQL;
                                // the number itself is passed as a parameter.
                                if (MatchingMethod == 0)
                                {
                                    str = "T.WAYBILL_NUM";//运单号
                                }
                                else if (MatchingMethod == 1)
                                {
                                    str = "T.TRANSFER_NUM";  ////对方转单号
                                }
                                else
                                    str = "T.REFER_NUM"; //客户参考号填写的值

                                // Looks up the order whose chosen number equals the trimmed line
                                // number and returns the fields copied into the row below.
                                var sqlw = string.Format(@"
                                        SELECT
                                           T.ID AS ORDER_ID，
                                             T.WAYBILL_NUM AS WAYBILL_NUM，
                                            T.TRANSFER_NUM AS TRANSFER_NUM，
                                            T.TOTAL_AMOUNT,
                                            T.WEIGHT,
                                            T.CLIENT_ID,
                                            T.REFER_NUM AS REFER_NUM
                                            FROM T_ORDER T
                                            WHERE {0} = ?", str);
                                 // Surrounding spaces from the imported cell are trimmed before
                                 // comparing.
                                 data = DataRequest.QueryDictionary(sql: sqlw, args: new object[] { row["SERVICEPROVIDER_NUMBER"].ToString().Trim() }, forceKey: true);
                                // On a number with no order, its message is added to strShow and
                                // the loop ends, so this line and all later lines are not added to
                                // the grid.
                                if (data["WAYBILL_NUM"] == null)
                                {
                                    strShow += row["SERVICEPROVIDER_NUMBER"].ToString() + Language.Get("Lang.Alert.NotExist", "Lang.ServiceProviderNumber") + "\r\n";
                                    break;

                                }
                            }


                            // A non-empty result means an order was found for this line.
                            if (data != null && data.Count > 0)
                            {
                                // Missing order values are replaced by 0 before conversion, so an
                                // order without a client gets CLIENT_ID 0 rather than DBNull.
                                drt["ORDER_ID"] = Converter.Convert<Int64?>(data["ORDER_ID"] == null ? 0 : data["ORDER_ID"]);
                                drt["CLIENT_ID"] = Converter.Convert<long?>(data["CLIENT_ID"] == null ? 0 : data["CLIENT_ID"]);
                                drt["WAYBILL_NUM"] = data["WAYBILL_NUM"] == null ? "" : data["WAYBILL_NUM"].ToString();
                                drt["TRANSFER_NUM"] = data["TRANSFER_NUM"] == null ? "" : data["TRANSFER_NUM"].ToString();
                                drt["REFER_NUM"] = data["REFER_NUM"] == null ? "" : data["REFER_NUM"].ToString();
                                decimal? WEIGHT = Converter.Convert<decimal?>(data["WEIGHT"] == null ? 0 : data["WEIGHT"]);
                                decimal? TOTAL_AMOUNT = Converter.Convert<decimal?>(data["TOTAL_AMOUNT"] == null ? 0 : data["TOTAL_AMOUNT"]);
                                drt["WEIGHT"] = WEIGHT;
                                drt["FEE"] = TOTAL_AMOUNT;
                                // Provider weight minus order weight, for example 12.5 − 12 = 0.5;
                                // CostTrial compares its size against WeightError.
                                drt["DIFF_WEIGHT"] = SERVICEPROVIDER_WEIGHT - WEIGHT;
                                // Zero marks a matched row that has not yet been through
                                // CostTrial, which sets 1 or 2.
                                drt["COMPARISON_RESULT"] = 0;

                            }
                            else
                            {
                                // Unmatched lines take their numbers from the dialog's own columns
                                // waybillNum, serviceProviderNumber and referenceNo, using an
                                // empty string when a value is null.
                                drt["WAYBILL_NUM"] = row["waybillNum"] == null ? "" : row["waybillNum"].ToString();
                                drt["TRANSFER_NUM"] = row["serviceProviderNumber"] == null ? "" : row["serviceProviderNumber"].ToString();
                                drt["REFER_NUM"] = row["referenceNo"] == null ? "" : row["referenceNo"].ToString();

                            }
                            DataTable.Rows.Add(drt);
                        }

                        // Collected lookup messages are shown once in a text window after the
                        // loop, not per line.
                        if (!string.IsNullOrEmpty(strShow))
                        {
                            var win = new Views.WIN.TextWindow();
                            win.Text = strShow;
                            win.ShowDialog();

                        }
                    }


                }


            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 关闭
        //关闭
        public void CloseWindown(Window win)
        {
            // Bound to CloseCommand; closes the window without setting DialogResult.
            win.Close();

        }
        #endregion

        #region 新增
        /// <summary>
        /// Checks the header first and then every row, returning at the first failure with a
        /// message, so nothing is posted unless all checks pass.
        /// </summary>
        public void Add(Window win)
        {
            try
            {
                // An empty or missing grid is rejected before any header check.
                if (DataTable == null || DataTable.Rows.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Data") + Language.Get("Lang.IsRequired"));
                    return;
                }

                if (!this.ServiceProviderId.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.ServiceProvider") + Language.Get("Lang.IsRequired"));
                    return;

                }
                if (string.IsNullOrEmpty(BillNum))
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.BillName") + Language.Get("Lang.IsRequired"));
                    return;

                }
                if (string.IsNullOrEmpty(this.Currency))
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.Currency") + Language.Get("Lang.IsRequired"));
                    return;

                }
                // Zero passes this check; only a null or negative rate stops the save.
                if (this.ExchangeRate == null || this.ExchangeRate < 0)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.ExchangeRate") + Language.Get("Lang.IsRequired"));
                    return;

                }
                if (this.BillingStatus == null)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.BillingStatus") + Language.Get("Lang.IsRequired"));
                    return;

                }

                // Header values are sent under the server's camel-case keys; CreateDate is not
                // among them.
                var para = new Dictionary<string, object>();
                para.Add("serviceProviderId", this.ServiceProviderId);
                para.Add("billNum", this.BillNum);
                para.Add("currency", this.Currency);
                para.Add("exchangeRate", this.ExchangeRate);
                para.Add("status", this.BillingStatus);
                para.Add("memo", this.Memo);
                // orderCount is the grid row count, including rows that were never matched to an
                // order.
                para.Add("orderCount", DataTable.Rows.Count);
                var list = new List<object>();
                // amount totals SERVICEPROVIDER_COST, already converted by the exchange rate,
                // while originalAmount totals ORIGINAL_AMOUNT in the bill's currency; for rows of
                // 713.24 and 50.00, amount is 763.24.
                decimal amount = 0;
                decimal originalAmount = 0; //账单原始币种出运金额
                // Totals grow while rows are validated, but a failing row returns before the
                // request, so partial totals are never sent.
                for (int i = 0; i < DataTable.Rows.Count; i++)
                {
                    var row = DataTable.Rows[i];
                    string WAYBILL_NUM = Converter.Convert<string>(row["WAYBILL_NUM"] == null ? "" : row["WAYBILL_NUM"]);
                    string TRANSFER_NUM = Converter.Convert<string>(row["TRANSFER_NUM"] == null ? "" : row["TRANSFER_NUM"]);
                    decimal SERVICEPROVIDER_WEIGHT = Converter.Convert<decimal>(row["SERVICEPROVIDER_WEIGHT"] == null ? 0 : row["SERVICEPROVIDER_WEIGHT"]);
                    decimal SERVICEPROVIDER_COST = Converter.Convert<decimal>(row["SERVICEPROVIDER_COST"] == null ? 0 : row["SERVICEPROVIDER_COST"]);
                    originalAmount += Converter.Convert<decimal>(row["ORIGINAL_AMOUNT"] == null ? 0 : row["ORIGINAL_AMOUNT"]);
                    // Every row needs a transfer number; an unmatched imported row gets one from
                    // the line's serviceProviderNumber column.
                    if (string.IsNullOrEmpty(TRANSFER_NUM))
                    {
                        MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.ServiceProviderNumber") + Language.Get("Lang.IsRequired"));
                        return;

                    }

                    // Negative provider weight or cost stops the save; zero is accepted.
                    if (SERVICEPROVIDER_WEIGHT < 0)
                    {
                        MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.ServiceProviderWeight") + Language.Get("Lang.IsRequired"));
                        return;

                    }
                    if (SERVICEPROVIDER_COST < 0)
                    {
                        MessageBox.Show(Language.Get("Lang.ExcelError") + ":" + Language.Get("Lang.CostOfServiceProviders") + Language.Get("Lang.IsRequired"));
                        return;

                    }

                    decimal WEIGHT = Converter.Convert<decimal>(row["WEIGHT"] == null ? 0 : row["WEIGHT"]);
                    decimal FEE = Converter.Convert<decimal>(row["FEE"] == null ? 0 : row["FEE"]);
                    // Client id is taken from the row as set by AddDetails, which writes 0 when
                    // the order has none.
                    int clientId = Converter.Convert<int>(row["CLIENT_ID"] == null ? null : row["CLIENT_ID"]);

                    amount += SERVICEPROVIDER_COST;
                    // Each row is sent with differences computed again here: DIFF_WEIGHT as
                    // provider weight minus order weight, and DIFF_AMOUNT as FEE minus provider
                    // cost, for example 800 − 713.24 = 86.76.
                    var obj = new
                    {
                        clientId,
                        WAYBILL_NUM,
                        TRANSFER_NUM,
                        WEIGHT,
                        FEE,
                        SERVICEPROVIDER_WEIGHT,
                        SERVICEPROVIDER_COST,
                        DIFF_WEIGHT = SERVICEPROVIDER_WEIGHT - WEIGHT,
                        DIFF_AMOUNT = FEE - SERVICEPROVIDER_COST,
                        SERVICEPROVIDER_MEMO = Converter.Convert<string>(row["SERVICEPROVIDER_MEMO"] == null ? null : row["SERVICEPROVIDER_MEMO"]),
                        MEMO = Converter.Convert<string>(row["MEMO"] == null ? null : row["MEMO"])

                    };
                    list.Add(obj);
                }
                // Totals and the item list are added only after the loop finishes, so the JSON
                // holds the header, both totals and all items together.
                para.Add("originalAmount", originalAmount);
                para.Add("amount", amount);
                para.Add("itemsList", list);
                var jsonstr = JsonConvert.SerializeObject(para);
                // Posts the serialized bill to the add endpoint and waits for the server's status.
                var result = DataRequest.Post<int?>("/serviceProviderBill/add", jsonstr, 60000, true);
                // Only the literal status "success" counts as saved; any other status shows the
                // server message and leaves the window open.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // For a window opened with ShowDialog, setting DialogResult closes it and
                    // reports true to the caller.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 导出
        /// <summary>
        /// Writes the grid to an Excel file through ExportUtils, using localized headers and the
        /// bill detail title.
        /// </summary>
        private void Export()
        {
            try
            {
                // Checks columns, not rows, so a table built by Query with no rows still exports
                // headers only; a null table is rejected.
                if (DataTable == null || DataTable.Columns.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }

                // Each column pairs a localized header with a DataTable column name; the column
                // order here is the order in the sheet.
                var columns = new List<ExcelGridTextColumn>();
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Receipt"), "FEE"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Weight"), "WEIGHT"));
                // The same TryCalc header is used for FORECAST_COST and for
                // SERVICEPROVIDER_FORECAST_COST, both of which are filled by CostTrial.
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TryCalc"), "FORECAST_COST"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceProviderWeight"), "SERVICEPROVIDER_WEIGHT"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TryCalc"), "SERVICEPROVIDER_FORECAST_COST"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ActualCosts"), "SERVICEPROVIDER_COST"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.DiffWeight"), "DIFF_WEIGHT"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.DiffAmount"), "DIFF_AMOUNT"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.HintInformation"), "HINT_INFORMATION"));
                // Columns without an entry above, such as ORDER_ID, CLIENT_ID and
                // COMPARISON_RESULT, are not exported.
                ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.BillDetail"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 删除行
        /// <summary>
        /// Removes all ticked rows from the grid only; the server is not told until the bill is
        /// saved again.
        /// </summary>
        private void Delete()
        {
            try
            {
                if (DataTable == null || DataTable.Rows.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;

                }

                // Walks backwards so removing a row does not shift the indexes of rows not yet
                // visited.
                for (int i = DataTable.Rows.Count - 1; i >= 0; i--)
                {
                    var row = DataTable.Rows[i];
                    // IsSelected is read as text and parsed, so a DBNull value here throws and is
                    // shown by the catch.
                    if (bool.Parse(row["IsSelected"].ToString()))
                    {
                        DataTable.Rows.Remove(row);
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 日期

        /// <summary>
        /// Fills CreateDate with the current local time; Add does not send CreateDate.
        /// </summary>
        private void DateClick()
        {
            CreateDate = DateTime.Now;
        }

        #endregion


        #region 设置
        /// <summary>
        /// Opens the bill settings dialog modally; nothing here reads its result.
        /// </summary>
        private void Setting()
        {
            var win = new Views.FM.ServiceProviderBillSettingWindow();
            win.ShowDialog();
        }
        #endregion

        #region 试算
        /// <summary>
        /// Selected rows are gathered on the calling thread; a null DataTable gives a null list and
        /// the same prompt as no selection.
        /// </summary>
        private void CostTrial()
        {
            //判断是否有数据，没有数据的时候提示“请选择至少1行数据”。
            List<DataRow> list = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            if (list == null || list.Count == 0)//没有数据
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            try
            {
                // Requests run on a separate thread so the window is not blocked while it waits
                // for all of them.
                var thread = new Thread(() =>
                {
                    // These calls change the process-wide thread pool limits, which apply to every
                    // pool work item, not just these requests.
                    ThreadPool.SetMinThreads(1, 1);
                    ThreadPool.SetMaxThreads(3, 3);
                    // The count starts at the number of selected rows, and each work item signals
                    // once in its finally block, so Wait returns only after every row has
                    // finished, whether it succeeded or failed.
                    using (var countdown = new CountdownEvent(list.Count))
                    {
                        foreach (var item in list)
                        {
                            //提交任务到线程池
                            var orderNum = Converter.Convert<string>(item["WAYBILL_NUM"]);

                            // Since C# 5 each foreach pass has its own item variable, so every
                            // work item updates its own row; orderNum is passed as state but the
                            // body reads item.
                            ThreadPool.QueueUserWorkItem(state =>
                            {
                                try
                                {
                                    // Each request sends only the row's waybill number and
                                    // provider weight.
                                    var paras = new
                                    {
                                        waybillNum = Converter.Convert<string>(item["WAYBILL_NUM"]),
                                        serviceProviderWeight = Converter.Convert<decimal?>(item["SERVICEPROVIDER_WEIGHT"]),
                                    };
                                    try
                                    {

                                        var jsonStr = JsonConvert.SerializeObject(paras);
                                       
                                        // One calculateCost request per selected row; its result
                                        // supplies the order forecast cost and the provider
                                        // forecast cost.
                                        var ret = DataRequest.Post<Dictionary<string, object>>("/serviceProviderBill/calculateCost", jsonStr, 60000, true);

                                        // A non-success status still updates the row, through the
                                        // else branch, instead of skipping it.
                                        if (ret.Status == "success")
                                        {
                                            // Work items lock the shared DataTable so only one of
                                            // them writes row values at a time.
                                            lock (DataTable)
                                            {
                                                // Both forecasts come from the response keys
                                                // forecastCost and serviceProviderCost.
                                                item["FORECAST_COST"] = Converter.Convert<decimal?>(ret.Data["forecastCost"]);
                                                item["SERVICEPROVIDER_FORECAST_COST"]= Converter.Convert<decimal?>(ret.Data["serviceProviderCost"]);
                                                // Provider cost minus the new forecast, for example
                                                // 120 − 115 = 5; with CostError set to 3 the row
                                                // below is flagged 2.
                                                item["DIFF_AMOUNT"] = Converter.Convert<decimal?>(item["SERVICEPROVIDER_COST"]) - Converter.Convert<decimal?>(item["FORECAST_COST"]);
                                                // Rows are flagged 2 when either difference exceeds
                                                // the configured WeightError or CostError in size
                                                // (an unset one counts as zero), and 1 when both
                                                // lie within them.
                                                if (Math.Abs(Converter.Convert<decimal>(item["DIFF_WEIGHT"])) > (SettingValue.WeightError ?? 0) || Math.Abs(Converter.Convert<decimal>(item["DIFF_AMOUNT"])) > (SettingValue.CostError ?? 0))
                                                {
                                                    item["COMPARISON_RESULT"] = 2;
                                                }
                                                else
                                                {
                                                    item["COMPARISON_RESULT"] = 1;
                                                }


                                                item["HINT_INFORMATION"] = Language.Get("Lang.RunSuccess");


                                            }

                                        }
                                        else
                                        {
                                            // The forecast columns keep their earlier values here,
                                            // so the difference uses whatever FORECAST_COST the
                                            // row already had.
                                            lock (DataTable)
                                            {
                                                // When either side is DBNull or null the difference
                                                // becomes 0, so only DIFF_WEIGHT can then flag the
                                                // row.
                                                item["DIFF_AMOUNT"] = (Converter.Convert<decimal?>(item["SERVICEPROVIDER_COST"]) - Converter.Convert<decimal?>(item["FORECAST_COST"])) ?? 0;

                                                // In this branch a row is flagged 2 when the row's
                                                // difference exceeds the configured WeightError or
                                                // CostError in size (an unset one counts as zero),
                                                // and 1 otherwise.
                                                if (Math.Abs(Converter.Convert<decimal>(item["DIFF_WEIGHT"])) > (SettingValue.WeightError ?? 0) ||
                                                    Math.Abs(Converter.Convert<decimal>(item["DIFF_AMOUNT"])) > (SettingValue.CostError ?? 0))
                                                {
                                                    item["COMPARISON_RESULT"] = 2;
                                                }
                                                else
                                                {
                                                    item["COMPARISON_RESULT"] = 1;
                                                }


                                                // The hint joins the failed text with the server
                                                // message so each row shows why its request did not
                                                // succeed.
                                                item["HINT_INFORMATION"] = Language.Get("Lang.RunFailed") + ret.Message;

                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception from a request shows its message; the
                                        // finally block still signals, so the wait is not left
                                        // short.
                                        MessageBox.Show(ex.Message);
                                        return;
                                    }


                                }
                                catch
                                {
                                }
                                finally
                                {
                                    // Signalling in finally means each queued item counts down
                                    // exactly once, even after an exception or the return above.
                                    countdown.Signal();
                                }
                            }, orderNum);
                          
                        }
                        // Blocks the background thread, not the window, until all rows are done,
                        // then shows one completion message.
                        countdown.Wait();
                        MessageBox.Show(Language.Get("Lang.SendCompleted"));
                    }

                });
                // Start returns at once, so this method finishes before any request completes and
                // the catch below only sees errors from starting the thread.
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }
        #endregion
    }
}
