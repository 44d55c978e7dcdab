/*
 * A WPF view model for a bill inquiry screen. It builds a filtered SQL query over client bills
 * from its bound filter properties, runs it on a background worker and exposes the result as
 * DataList, with Row as the current row. Commands act either on the current Row or on rows ticked
 * through an "IsSelected" column: they delete, release, export, adjust the period, or open the
 * detail and chargeback dialogs. Most of them call Query again after success so the grid shows the
 * server's state. Permission checks decide the BillVisi value that is passed to the detail window,
 * and whether Query limits bills to the current account's clients.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using TMS.Client.Utils;
using TMS.Client.Views.FM;
using TMS.Client.Views.WIN;
using MessageBox = System.Windows.MessageBox;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// Bound to the bill inquiry view; every settable property raises PropertyChanged through
    /// NotificationObject so the bindings refresh.
    /// </summary>
    class BillInquiryPageViewModel : NotificationObject
    {
        /// <summary>
        /// Every command is created once in the constructor, and none has a CanExecute predicate.
        /// </summary>
        public DelegateCommand ChangePeriodCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand AddCommand { get; private set; }

        public DelegateCommand ClientCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand DetailedCommand { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }

        public DelegateCommand ReleaseCommand { get; private set; }

        public DelegateCommand ExportDetailedCommand { get; private set; }
        /// <summary>
        /// Holds a Visibility name as text, either "Visible" or "Collapsed". The constructor sets
        /// it from IsDisplayM, and Detailed passes it on to the detail window.
        /// </summary>
        private string _billVisi;
        public string BillVisi
        {
            get { return _billVisi; }
            set { _billVisi = value; RaisePropertyChanged("BillVisi"); }
        }

        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }

        /// <summary>
        /// Set to true inside the worker's DoWork and back to false in RunWorkerCompleted, so it
        /// stays true for the whole query.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged("IsLoading"); }
        }

        /// <summary>
        /// Replaced on each query. The selection-based commands parse an "IsSelected" column with
        /// Boolean.Parse, so they rely on the query having added that column.
        /// </summary>
        private DataTable _dataList;
        public DataTable DataList
        {
            get { return _dataList; }
            set { _dataList = value; RaisePropertyChanged("DataList"); }
        }

        /// <summary>
        /// The current grid row. Add, Detailed and ChangePeriod read their bill fields from it.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }




        /// <summary>
        /// Set by Client(), but Query filters on ClientName only.
        /// </summary>
        private int? _clientId;
        public int? ClientId { get { return _clientId; } set { _clientId = value; RaisePropertyChanged("ClientId"); } }

        private string _clientName;
        public string ClientName { get { return _clientName; } set { _clientName = value; RaisePropertyChanged("ClientName"); } }

        /// <summary>
        /// BeginDate and EndDate are compared inclusively against cb.bill_date.
        /// </summary>
        private DateTime? _beginDate;
        public DateTime? BeginDate { get { return _beginDate; } set { _beginDate = value; RaisePropertyChanged("BeginDate"); } }

        private DateTime? _endDate;
        public DateTime? EndDate { get { return _endDate; } set { _endDate = value; RaisePropertyChanged("EndDate"); } }

        private string _billNum;
        public string BillNum { get { return _billNum; } set { _billNum = value; RaisePropertyChanged("BillNum"); } }

        private string _waybillNum;
        public string WaybillNum { get { return _waybillNum; } set { _waybillNum = value; RaisePropertyChanged("WaybillNum"); } }

        private string _transferNum;
        public string TransferNum { get { return _transferNum; } set { _transferNum = value; RaisePropertyChanged("TransferNum"); } }

        /// <summary>
        /// The value 1 is treated as paid: Add, Delete and ChangePeriod refuse such bills.
        /// </summary>
        private int? _paymentStatus;
        public int? PaymentStatus { get { return _paymentStatus; } set { _paymentStatus = value; RaisePropertyChanged("PaymentStatus"); } }

        /// <summary>
        /// Add only proceeds when a row's status is 2.
        /// </summary>
        private int? _status;
        public int? Status { get { return _status; } set { _status = value; RaisePropertyChanged("Status"); } }
        /// <summary>
        /// Matched as a substring of the client's manager_name.
        /// </summary>
        private string _manageName;
        public string ManageName { get { return _manageName; } set { _manageName = value; RaisePropertyChanged("ManageName"); } }

        public BillInquiryPageViewModel()
        {
            // Users with the "W_BillManage" permission see the bill-management parts; for everyone
            // else BillVisi is "Collapsed".
            IsDisplayM = UserPermition.HasPermition("W_BillManage");

            if (IsDisplayM)
            {
                BillVisi = "Visible";
            }
            else
            {
                BillVisi = "Collapsed";
            }
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            ClientCommand = new DelegateCommand(Client);
            DeleteCommand = new DelegateCommand(Delete);
            DetailedCommand = new DelegateCommand(Detailed);
            ChangePeriodCommand = new DelegateCommand(ChangePeriod);
            ExportCommand = new DelegateCommand(Export);
            ExportDetailedCommand = new DelegateCommand(ExportDetailed);
            ReleaseCommand = new DelegateCommand(Release);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // Each clause below adds one '?' and appends its value to parameters in the same
                // order. Any new filter must keep the clause and its parameter in step, or values
                // bind to the wrong placeholders.
                var parameters = new List<object>();
                string sqlWhere = "";
                // This is an exact name match.
                if (!string.IsNullOrEmpty(ClientName))
                {
                    parameters.Add(ClientName);
                    sqlWhere += " and c.name = ?";
                }

                if (BeginDate.HasValue)
                {
                    // Formatted as year-month-day whatever the current culture, so to_date parses
                    // it as 'yyyy-MM-dd'.
                    string BeginDate1 = this.BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(BeginDate1);
                    sqlWhere += " and cb.bill_date >= to_date(?,'yyyy-MM-dd')";
                }

                // to_date with 'yyyy-MM-dd' yields midnight of the end date. If bill_date carries
                // a time of day, later rows on that date fall outside the range.
                if (EndDate.HasValue)
                {
                    string EndDate1 = this.EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(EndDate1);
                    sqlWhere += " and cb.bill_date <= to_date(?,'yyyy-MM-dd')";
                }

                // A bill matches if any of its items carries the waybill number, found through the
                // t_client_bill_item subquery. The transfer number filter below works the same
                // way.
                if (!string.IsNullOrEmpty(WaybillNum))
                {


                    parameters.Add(WaybillNum);
                    sqlWhere += " and cb.id in (select cbi.bill_id from t_client_bill_item cbi where cbi.waybill_num = ? )";
                }
                if (!string.IsNullOrEmpty(TransferNum))
                {

                    parameters.Add(TransferNum);
                    sqlWhere += " and  cb.id in (select cbi.bill_id from t_client_bill_item cbi where cbi.transfer_num = ?)";
                }

                if (!string.IsNullOrEmpty(BillNum))
                {
                    parameters.Add(BillNum);
                    sqlWhere += " and cb.bill_num = ?";
                }

                // The nullable value is added boxed as the parameter.
                if (PaymentStatus.HasValue)
                {
                    parameters.Add(PaymentStatus);
                    sqlWhere += " and cb.payment_status = ?";
                }

                if (Status.HasValue)
                {
                    parameters.Add(Status);
                    sqlWhere += " and cb.status= ?";
                }
                // The '%' wildcards are joined on the SQL side, so the name stays a bound
                // parameter. For example, "li" matches any manager_name containing "li".
                if (!string.IsNullOrEmpty(ManageName))
                {
                    parameters.Add(ManageName);
                    sqlWhere += $" and c.manager_name like '%'||?||'%'";
                }
                // With "Q_Bill", bills are limited to clients whose manager_name equals the
                // current account. This applies on top of any ManageName filter.
                if (UserPermition.HasPermition("Q_Bill"))
                {
                    //只看当前账号负责客户的账单
                    parameters.Add(Environmental.Account);
                    sqlWhere += " and c.manager_name= ?";
                }
                // The ordering is appended last so it sits inside the inner query, before the
                // outer rownum limit.
                sqlWhere += " order by cb.id desc";
                // The sorted query is wrapped so that rownum keeps the newest 5000 bills.
                string sql = $@"
                                select * from (select cb.id,
                                   cb.id as bill_id,
                                   c.name as client_name,
                                   c.id as client_id,
                                   c.pay_account,
                                   c.paydays,
                                   cb.bill_num,
                                   cb.payment_status,
                                   cb.create_user,
                                   cb.status,
                                   cb.memo,
                                   cb.create_date,
                                   cb.bill_date,
                                   c.settlement_mode,
                                   c.manager_name,
                                  (select sum(te.amount) from t_client_bill_item te where te.bill_id = cb.id) as bill_amount,
                                   (select count(1) from t_client_bill_item cbi2 where cbi2.bill_id = cb.id) as num
                                      from t_client_bill cb
                                      left join t_client c
                                      on c.id = cb.client_id
                                    where 1=1
                                    {sqlWhere}) where rownum<=5000
                                    ";
                // sql is always non-empty here, so this branch always runs.
                if (!string.IsNullOrEmpty(sql))
                {
                    // The query runs off the UI thread. RunWorkerCompleted is raised back on the
                    // UI thread when the worker is started from it.
                    BackgroundWorker tlh = new BackgroundWorker();
                    tlh.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            var dt = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            // After an error e.Result stays null, so the completion handler then
                            // sets DataList to null.
                            MessageBox.Show(ex.Message);
                        }

                    };
                    tlh.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataList = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Empties the table currently shown while the new one loads; the completion
                    // handler then replaces it.
                    DataList?.Clear();
                    tlh.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 选择客户
        /// </summary>
        public void Client()
        {
            // ClientId and ClientName change only when the dialog returns true.
            var clientSelectWindow = new ClientSelectWindow();
            var result = clientSelectWindow.ShowDialog();
            if (result == true)
            {
                ClientId = clientSelectWindow.ClientId;
                ClientName = clientSelectWindow.ClientName;
            }
        }
        /// <summary>
        /// 增加账单
        /// </summary>
        public void Add()
        {
            try
            {
                // Add requires a current row whose status is 2 and whose payment status is not 1.
                if (Row == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                // These locals shadow the filter properties of the same names, so reading the row
                // never changes the search filters.
                string BillNum = null;
                int? ClientId = null;
                string payAccount = "";
                string ClientName = "";
                // Always true after the null check above.
                if (Row != null)
                {
                    BillNum = Converter.Convert<string>(Row["BILL_NUM"]);
                    ClientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                    payAccount = Converter.Convert<string>(Row["PAY_ACCOUNT"]);
                    ClientName = Converter.Convert<string>(Row["CLIENT_NAME"]);
                    var status = Converter.Convert<int?>(Row["STATUS"]);
                    var paymentStatus = Converter.Convert<int?>(Row["PAYMENT_STATUS"]);
                    // A null status also fails this test and is reported as unpublished.
                    if (status != 2)
                    {
                        MessageBox.Show(Language.Get("Lang.BillUnpublish"));
                        return;
                    }
                    if (paymentStatus == 1)
                    {
                        MessageBox.Show(Language.Get("Lang.BillPaid"));
                        return;
                    }
                }
                // Passes the bill's client and number to the chargeback dialog, then refreshes the
                // list if the dialog returns true.
                var addChargebackWindow = new AddChargebackWindow();
                (addChargebackWindow.DataContext as AddChargebackViewModel).ClientId = ClientId;
                (addChargebackWindow.DataContext as AddChargebackViewModel).ClientName = ClientName;
                (addChargebackWindow.DataContext as AddChargebackViewModel).BillNum = BillNum;
                var result = addChargebackWindow.ShowDialog();
                if (result == true)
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
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // selectRows is lazy: Count() and the foreach below each re-run the IsSelected
                // filter. With no ticked rows the method returns without any message.
                var selectRows = DataList?.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString()));
                if (selectRows != null && selectRows.Count() > 0)
                {
                    string message = "";
                    MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Bill"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        var ids = new List<object>();
                        // Every paid row's bill number goes into message. If any selected bill is
                        // paid, nothing is posted at all; for example, with three ticked rows of
                        // which one is paid, none are deleted.
                        foreach (var row in selectRows)
                        {
                            var paymentStatus = Converter.Convert<int?>(row["PAYMENT_STATUS"]);
                            if (paymentStatus == 1)
                            {
                                message += Language.Get("Lang.BillNumber") + ":" + row["BILL_NUM"] + Language.Get("Lang.Paid") + "\r\n";
                            }
                            else
                            {
                                // Each id is sent as an object, so the body looks like
                                // [{"id":12},{"id":15}].
                                var i = new Dictionary<string, long> { { "id", long.Parse(row["ID"].ToString()) } };
                                ids.Add(i);
                            }
                        }

                        try
                        {
                            if (!string.IsNullOrEmpty(message))
                            {
                                MessageBox.Show(message);
                                return;
                            }
                            var parameters = JsonConvert.SerializeObject(ids);
                            var result = DataRequest.Post<int?>("/fm/clientBill/delete", parameters, 60000, true);
                            // Success is decided by the exact string "success" in the response
                            // status.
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
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 查看账单详细
        /// </summary>
        public void Detailed()
        {
            try
            {
                // Detailed needs a current row. Query runs after the dialog closes, whatever its
                // result.
                if (Row != null)
                {
                    var detailedBillInquiryWindow = new DetailedBillInquiryWindow();
                    (detailedBillInquiryWindow.DataContext as DetailedBillInquiryViewModel).Id = Converter.Convert<int?>(Row["ID"]);
                    (detailedBillInquiryWindow.DataContext as DetailedBillInquiryViewModel).ClientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                    (detailedBillInquiryWindow.DataContext as DetailedBillInquiryViewModel).DetailBillVisi = BillVisi;
                    detailedBillInquiryWindow.ShowDialog();
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        /// <summary>
        /// 调整账期
        /// </summary>
        public void ChangePeriod()
        {
            try
            {
                // Ticked rows are taken from the BILL_ID column. DataList is not null-checked
                // here; a null list throws, and the catch below shows Lang.Retry.
                List<string> selectId = DataList.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).Select(i => i["BILL_ID"].ToString()).ToList();
                if (selectId.Count == 0)
                {

                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                 
                 
                // The paid check, BillDate and Memo all come from the current Row, not from the
                // ticked rows. If Row is null, the catch below handles it.
                var paymentStatus = Converter.Convert<int?>(Row["PAYMENT_STATUS"]);
                if (paymentStatus == 1)
                {
                    MessageBox.Show(Language.Get("Lang.BillPaid"));
                    return;
                }
                var changePeriodWindow = new ChangePeriodWindow();
                string Id = "";
                // Several ids are joined with commas, e.g. "12,15"; a single id stays as it is,
                // e.g. "12".
                if (selectId.Count > 1)
                {
                    Id = string.Join(",", selectId);
                }
                else
                {
                    Id = selectId[0].ToString();
                }
                (changePeriodWindow.DataContext as ChangePeriodWindowViewModel).BillId = Id;
                (changePeriodWindow.DataContext as ChangePeriodWindowViewModel).BillDate = Converter.Convert<DateTime?>(Row["BILL_DATE"]);
                (changePeriodWindow.DataContext as ChangePeriodWindowViewModel).Memo = Converter.Convert<string>(Row["MEMO"]);

                // Isbool tells the dialog whether more than one bill was selected.
                if (selectId.Count > 1)
                {

                    (changePeriodWindow.DataContext as ChangePeriodWindowViewModel).Isbool = true;
                }
                if (selectId.Count == 1)
                {
                    (changePeriodWindow.DataContext as ChangePeriodWindowViewModel).Isbool = false;
                }
                var result = changePeriodWindow.ShowDialog();
                if (result == true)
                {
                    Query();
                }
            }
            catch
            {

                MessageBox.Show(Language.Get("Lang.Retry"));
            }
        }

        private void Export()
        {
            // Only the column count is checked, so a table with columns but no rows still goes to
            // export.
            if (this.DataList == null || this.DataList.Columns.Count == 0)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
            }
            else
            {
                // Each entry pairs a localized header with a DataTable column name. The two status
                // columns are turned into text through ResourceUtils.Status.
                var columns = new List<ExcelGridTextColumn>();
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.DateOfGeneration"), "BILL_DATE"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENT_NAME"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.BillNumber"), "BILL_NUM"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.BillingAmount"), "BILL_AMOUNT"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.QuantityOfOrder"), "NUM"));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.BillingStatus"), "STATUS", (value) => { return ResourceUtils.Status("BillStatus", value); }));
                columns.Add(new ExcelGridTextColumn(Language.Get("Lang.PaymentStatus"), "PAYMENT_STATUS", (value) => { return ResourceUtils.Status("PaymentStatus", value); }));
                ExportUtils.ToExcel(this.DataList, columns, Language.Get("Lang.BillInquiry"));
            }
        }
        /// <summary>
        /// 导出详细账单
        /// </summary>
        private void ExportDetailed()
        {
            try
            {
                // Ids come from the ID column and are serialized as a JSON array of strings, e.g.
                // ["12","15"].
                List<string> selectId = DataList?.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (selectId == null || selectId.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                string Id = JsonConvert.SerializeObject(selectId);

                // On success, result.Data is expected to hold the workbook as a Base64 string,
                // which is decoded below.
                var result = DataRequest.Post<object>("/fm/clientBill/downloadExecl", Id, 60000, true);

                if (result.Status == "success")
                {
                    // 创建保存文件对话框
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
                    saveFileDialog.RestoreDirectory = true;
                    // The suggested name carries today's date as yyyyMMdd, e.g. "clientBillData-"
                    // followed by that date and ".xlsx".
                    saveFileDialog.FileName = "clientBillData-" + DateTime.Now.ToString("yyyyMMdd") + ".xlsx";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string stringB = (string)result.Data;
                        // 解码字符串
                        byte[] decStringB = Convert.FromBase64String(stringB);
                        // 写入本地Excel文件
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            File.Delete(saveFileDialog.FileName);
                        }
                        File.WriteAllBytes(saveFileDialog.FileName, decStringB);
                        if (MessageBox.Show(Language.Get("Lang.DownloadCompletedOpenNow"), Language.Get("Lang.Title.Alert"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // Opens the saved file with the application associated with its
                            // extension.
                            System.Diagnostics.Process.Start(saveFileDialog.FileName);
                        }

                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.DownLoadFailed") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Sends the ticked bills' IDs to the release endpoint as a JSON string array, and calls
        /// Query again after success.
        /// </summary>
        private void Release()
        {
            try
            {
                // Without a loaded list there is nothing to select, so the user is asked to pick
                // data first.
                if (DataList == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                List<string> selectId = DataList.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();


                if (selectId.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                string Id = JsonConvert.SerializeObject(selectId);

                var result = DataRequest.Post<object>("/fm/clientBill/release", Id, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.ReleasedSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.DoFailed") + " " + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
