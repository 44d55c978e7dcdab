/*
 * Drives the site forwarding screen. It loads bag forwarding records from t_site_forwarding into
 * DataTable and lets the user mark selected rows as sent, delete unsent ones, edit, view, scan and
 * export them. Query turns the filter properties into SQL conditions and runs the request on a
 * BackgroundWorker, replacing DataTable when it finishes. Send and Delete act on rows whose
 * IsSelected column is true, while Update and Detailed act on the single current Row. Send,
 * Delete, Update, ScanBag and ScanReception call Query again after a successful run, and the
 * constructor reads two permissions to set the visibility strings the view binds to.
 */
using Export;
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
using TMS.Client.Views.OM;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Used as the view's data context; each property setter raises RaisePropertyChanged so bound
    /// controls refresh when a value is assigned.
    /// </summary>
    public class SiteForwardingViewModel : NotificationObject
    {
        #region Commands

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand SendCommand { get; private set; }

        public DelegateCommand SelectDesCommand { get; private set; }

        public DelegateCommand ScanBagCommand { get; private set; }

        public DelegateCommand UpdateCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand DetailedCommand { get; private set; }

        public DelegateCommand ScanReceptionCommand { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }

        public DelegateCommand SettingCommand { get; private set; }

        #endregion

        #region Props
        /// <summary>
        /// Nullable busy flag: it is set true inside the worker's DoWork when a query starts and
        /// false in RunWorkerCompleted, so it is true only while a Query request is running.
        /// </summary>
        public bool? IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }
        /// <summary>
        /// Starts false so no busy indicator shows before the first Query.
        /// </summary>
        private bool? isLoading = false;

        /// <summary>
        /// 是否显示权限【换单站IsDisplay=false,派件站或中转站IsDisplay=true】
        /// </summary>
        public bool IsDisplayS
        {
            get { return isDisplayS; }
            set
            {
                isDisplayS = value;
                RaisePropertyChanged("IsDisplayS");
            }
        }
        private bool isDisplayS = false;//是否显示列表权限，默認不顯示
        /// <summary>
        /// 是否显示权限【换单站IsDisplay=false,派件站或中转站IsDisplay=true】
        /// </summary>
        public bool IsDisplayR
        {
            get { return isDisplayR; }
            set
            {
                isDisplayR = value;
                RaisePropertyChanged("IsDisplayR");
            }
        }
        private bool isDisplayR = false;//是否显示列表权限，默認不顯示

        /// <summary> 发件颜色  </summary>
        public string SiteSend
        {
            get { return siteSend; }
            set
            {
                siteSend = value;
                RaisePropertyChanged("SiteSend");
            }
        }
        /// <summary>
        /// Holds "Visible" or "Collapsed", set once in the constructor from the W_SiteSend
        /// permission.
        /// </summary>
        private string siteSend;

        /// <summary> 是展示  </summary>
        public string Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                RaisePropertyChanged("Visibility");
            }
        }
        /// <summary>
        /// Both permission blocks in the constructor write this value; the W_SiteReceive block runs
        /// last, so its result is the one that remains.
        /// </summary>
        private string visibility;

        /// <summary> 收件颜色  </summary>
        public string SiteReceive
        {
            get { return siteReceive; }
            set
            {
                siteReceive = value;
                RaisePropertyChanged("SiteReceive");
            }
        }
        /// <summary>
        /// Holds "Visible" or "Collapsed", set once in the constructor from the W_SiteReceive
        /// permission.
        /// </summary>
        private string siteReceive;

        /// <summary> 
        /// 表格 
        /// </summary>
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
        /// 每一行
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        /// <summary> 批次号  </summary>
        public string BatchNum
        {
            get { return _batchNum; }
            set
            {
                _batchNum = value;
                RaisePropertyChanged("BatchNum");
            }
        }
        /// <summary> 封包号  </summary>
        public string BagNum
        {
            get { return _bagNum; }
            set
            {
                _bagNum = value;
                RaisePropertyChanged("BagNum");
            }
        }
        /// <summary> 发件站点  </summary>
        public string SendSite
        {
            get { return _sendSite; }
            set
            {
                _sendSite = value;
                RaisePropertyChanged("SendSite");
            }
        }
        /// <summary> 发件人  </summary>
        public string Sender
        {
            get { return _sender; }
            set
            {
                _sender = value;
                RaisePropertyChanged("Sender");
            }
        }
        /// <summary> 发件日期下限  </summary>
        public DateTime? StartSendDate
        {
            get { return _startSendDate; }
            set
            {
                _startSendDate = value;
                RaisePropertyChanged("StartSendDate");
            }
        }
        /// <summary> 发件日期上限  </summary>
        public DateTime? EndSendDate
        {
            get { return _endSendDate; }
            set
            {
                _endSendDate = value;
                RaisePropertyChanged("EndSendDate");
            }
        }
        /// <summary> 收件日期下限  </summary>
        public DateTime? StartReceiveDate
        {
            get { return _startReceiveDate; }
            set
            {
                _startReceiveDate = value;
                RaisePropertyChanged("StartReceiveDate");
            }
        }
        /// <summary> 收件日期上限  </summary>
        public DateTime? EndReceiveDate
        {
            get { return _endReceiveDate; }
            set
            {
                _endReceiveDate = value;
                RaisePropertyChanged("EndReceiveDate");
            }
        }
        /// <summary> 到件站点  </summary>
        public string ReceiveSite
        {
            get { return _receiveSite; }
            set
            {
                _receiveSite = value;
                RaisePropertyChanged("ReceiveSite");
            }
        }
        /// <summary> 收件人  </summary>
        public string Receiver
        {
            get { return _receiver; }
            set
            {
                _receiver = value;
                RaisePropertyChanged("Receiver");
            }
        }
        /// <summary> 发件状态[0.未发件，1.发件已登记,2.已发件]  </summary>
        public int? SendStatus
        {
            get { return _sendStatus; }
            set
            {
                _sendStatus = value;
                RaisePropertyChanged("SendStatus");
            }
        }
        /// <summary> 收件状态[0.未收件,1.收件已扫描,2.已收件]  </summary>
        public int? ReceiveStatus
        {
            get { return _receiveStatus; }
            set
            {
                _receiveStatus = value;
                RaisePropertyChanged("ReceiveStatus");
            }
        }
        /// <summary> 收件结果[0.完好,1.包材灭失，2.包装破损，3.内物灭失，4.内物损毁]  </summary>
        public int? ReceiveResult
        {
            get { return _receiveResult; }
            set
            {
                _receiveResult = value;
                RaisePropertyChanged("ReceiveResult");
            }
        }

        /// <summary>
        /// Last Query result, which Send, Delete and Export read; it is null until the first query
        /// finishes, and it becomes null again when the worker's query throws, because e.Result is
        /// then left unset.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Current grid row; Update and Detailed read its ID and BAG_NUM columns and show a prompt
        /// when it is null.
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Filter inputs for Query; a null or blank string adds no condition.
        /// </summary>
        private string _batchNum;
        private string _bagNum;
        /// <summary>
        /// Besides an empty value, the literal 无 also leaves the site unfiltered, here and for
        /// _receiveSite.
        /// </summary>
        private string _sendSite;
        private string _sender;
        /// <summary>
        /// Date bounds compare whole days. Query formats them as yyyy-MM-dd and truncates the
        /// stored date, so any time part is ignored and both bounds are inclusive.
        /// </summary>
        private DateTime? _startSendDate;
        private DateTime? _endSendDate;
        private DateTime? _startReceiveDate;
        private DateTime? _endReceiveDate;
        private string _receiveSite;
        private string _receiver;
        /// <summary>
        /// Status and result filters: null adds no condition, and otherwise the number is compared
        /// as a quoted literal, e.g. 2 gives send_status='2'.
        /// </summary>
        private int? _sendStatus;
        private int? _receiveStatus;
        private int? _receiveResult;

        #endregion

        /// <summary>
        /// Sets the visibility state from the user's permissions, then wires the commands to their
        /// handlers.
        /// </summary>
        public SiteForwardingViewModel()
        {
            #region 集合

            //换单站
            string permition = "W_SiteSend";
            // A granted W_SiteSend permission shows the send parts of the view; otherwise they are
            // collapsed.
            IsDisplayS = UserPermition.HasPermition(permition); //是否显示列表权限，默認不顯示
            if (IsDisplayS == true)//默認不顯示
            {
                SiteSend = "Visible";
                Visibility = "Visible";
            }
            else
            {
                SiteSend = "Collapsed";
                Visibility = "Collapsed";
            }

            //派件站或中转站
            string permition1 = "W_SiteReceive";
            // Same pattern for the receive parts, driven by W_SiteReceive.
            IsDisplayR = UserPermition.HasPermition(permition1); //是否显示列表权限，默認不顯示
            if (IsDisplayR == true)//默認不顯示
            {
                SiteReceive = "Visible";
                Visibility = "Visible";
            }
            else
            {
                SiteReceive = "Collapsed";
                Visibility = "Collapsed";
            }

            #endregion

            #region SRM Commands Initialization
            QueryCommand = new DelegateCommand(Query);
            SendCommand = new DelegateCommand(Send);
            ScanBagCommand = new DelegateCommand(ScanBag);
            UpdateCommand = new DelegateCommand(Update);
            DeleteCommand = new DelegateCommand(Delete);
            DetailedCommand = new DelegateCommand(Detailed);
            ScanReceptionCommand = new DelegateCommand(ScanReception);
            ExportCommand = new DelegateCommand(Export);
            SettingCommand = new DelegateCommand(Setting);
            #endregion
        }

        /// <summary>
        /// Opens the settings dialog with its VisiIn part collapsed. VisiIn must be set on the
        /// window's view model before ShowDialog, because that call blocks until the dialog closes;
        /// the dialog's result triggers nothing here.
        /// </summary>
        public void Setting()
        {
            OutSettingWindow outSettingWindow = new OutSettingWindow();
            (outSettingWindow.DataContext as OM.OutSettingViewModel).VisiIn = "Collapsed";
            if (outSettingWindow.ShowDialog() == true)
            {
            }
        }
        /// <summary>
        /// Marks each selected row as sent (sendStatus 2) with one date chosen by the user, posting
        /// one update per row.
        /// </summary>
        public void Send()
        {
            DateTime? SendDateTime;
            //从弹出的选择窗口中取时间
            SelectData selectData = new SelectData();
            // Cancelling the date dialog returns before any row is read or posted.
            selectData.ShowDialog();
            if (selectData.DialogResult==true)
            {
                SendDateTime = selectData.selectDate;
            }
            else
            {
                return;
            }

            try
            {
                // No query has completed yet, so there are no rows to select.
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                string err = "";
                // bool.Parse needs each IsSelected value to read True or False; any other value
                // throws, and the outer catch reports it.
                List<DataRow> selectList = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

                if (selectList.Count > 0)
                {

                    // Each row is posted separately, so rows handled before a failure stay updated
                    // on the server.
                    foreach (var item in selectList)
                    {
                        SiteForwardingEditViewModel.SiteForwardingUpdateParam para = new SiteForwardingEditViewModel.SiteForwardingUpdateParam();
                        para.id = Converter.Convert<int?>(item["ID"]);
                        para.sendStatus = 2;
                        para.bagNum =Converter.Convert<string>(item["BAG_NUM"]);
                        para.sendDate = SendDateTime;

                        try
                        {
                            string paras = JsonConvert.SerializeObject(para);
                            Result<int?> result = DataRequest.Post<int?>("/siteForwarding/update", paras, 60000, true);
                            if (result.Status == "success")
                            {

                            }
                            else
                            {
                                // Server rejections are collected and shown together after the
                                // loop instead of stopping it; e.g. two failing rows yield their
                                // two messages joined with no separator.
                                err += result.Message;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A thrown exception, unlike a rejection, stops the loop and skips the
                            // refresh below.
                            MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                    if (err != "")
                    {
                        MessageBox.Show(err);
                    }
                    // Reloads even when some rows were rejected, so the grid shows the statuses
                    // the server now holds.
                    Query();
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

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds a WHERE clause from the filter properties and loads the matching rows on a
        /// background thread.
        /// </summary>
        public void Query()
        {
            try
            {
                // Collects conditions that each begin with "and"; they are appended after "where 1
                // = 1", so the first condition needs no special handling.
                string aaa = "";

                if (!string.IsNullOrWhiteSpace(BatchNum))
                {
                    // String filters pass through EscapeSql before being placed between quotes.
                    aaa += string.Format("and t.batch_num='{0}'", EscapeSql(BatchNum));
                }
                if (!string.IsNullOrWhiteSpace(BagNum))
                {
                    aaa += string.Format("and t.BAG_NUM='{0}'", EscapeSql(BagNum));
                }
                if (!string.IsNullOrEmpty(SendSite) && SendSite != "无")
                {
                    aaa += string.Format("and t.send_site='{0}'", EscapeSql(SendSite));
                }
                if (!string.IsNullOrWhiteSpace(Sender))
                {
                    aaa += string.Format("and t.sender='{0}'", EscapeSql(Sender));
                }
                if (!string.IsNullOrWhiteSpace(BatchNum))
                {
                    aaa += string.Format("and t.batch_num='{0}'", EscapeSql(BatchNum));
                }
                if (StartSendDate.HasValue)
                {
                    //DateTime=="yyyy-MM-dd HH:mm:ss"  替换/ 为- 因为有的电脑 年 "-" 无法分离
                    string sd = StartSendDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // Produces TO_DATE('<day>','yyyy-MM-dd'), a date literal that is compared with
                    // the truncated SEND_DATE.
                    string sendstardatetime = string.Format("{0}{1}{2}", "TO_DATE('", sd, "','yyyy-MM-dd')");
                    // trunc drops the time of day, so a record sent late on the start day still
                    // passes this lower bound.
                    aaa += string.Format(" AND trunc(T .SEND_DATE)>={0}", sendstardatetime);
                }
                if (EndSendDate.HasValue)
                {
                    string sd = EndSendDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string sendenddatetime = string.Format("{0}{1}{2}", "TO_DATE('", sd, "','yyyy-MM-dd')");
                    // Inclusive upper bound: any time on the end day passes.
                    aaa += string.Format(" AND trunc(T .SEND_DATE)<={0}", sendenddatetime);
                }
                if (StartReceiveDate.HasValue)
                {
                    string sd = StartReceiveDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string receivestardatetime = string.Format("{0}{1}{2}", "TO_DATE('", sd, "','yyyy-MM-dd')");
                    // Receive bounds work the same way on RECEIVE_DATE; rows with no receive date
                    // fail these SQL comparisons, so they drop out once either bound is set.
                    aaa += string.Format(" AND trunc(T .RECEIVE_DATE)>={0}", receivestardatetime);
                }
                if (EndReceiveDate.HasValue)
                {
                    string sd = EndReceiveDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string receiveenddatetime = string.Format("{0}{1}{2}", "TO_DATE('", sd, "','yyyy-MM-dd')");
                    aaa += string.Format(" AND trunc(T .RECEIVE_DATE)<={0}", receiveenddatetime);
                }
                if (!string.IsNullOrEmpty(ReceiveSite) && ReceiveSite != "无")
                {
                    aaa += string.Format("and t.receive_site='{0}'", EscapeSql(ReceiveSite));
                }
                if (!string.IsNullOrWhiteSpace(Receiver))
                {
                    aaa += string.Format("and t.receiver='{0}'", EscapeSql(Receiver));
                }
                if (SendStatus.HasValue)
                {
                    // The status number is written inside quotes, e.g. SendStatus 1 adds
                    // send_status='1'.
                    aaa += string.Format("and t.send_status='{0}'", SendStatus);
                }
                if (ReceiveStatus.HasValue)
                {
                    aaa += string.Format("and t.receive_status='{0}'", ReceiveStatus);
                }
                if (ReceiveResult.HasValue)
                {
                    aaa += string.Format("and t.receive_result='{0}'", ReceiveResult);
                }

                // Ordering happens in the inner query and rownum is applied outside it, so the
                // result is the 5000 most recently sent records, not 5000 arbitrary ones.
                string sql = string.Format(@"
                                select * from
                                            (select * from t_site_forwarding t
                                     where 1 = 1 {0} order by t.send_date desc
                                            ) where rownum <= 5000 ", aaa);

                if (!string.IsNullOrEmpty(sql))
                {
                    // Empties the current grid at once, so old rows are not shown while the new
                    // request runs.
                    DataTable?.Clear();
                    BackgroundWorker worker = new BackgroundWorker();
                    // Runs off the UI thread; the loaded table is handed to the completed handler
                    // through e.Result.
                    worker.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            DataTable result = TMS.Client.Utils.DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                            e.Result = result;
                        }
                        catch (Exception ex)
                        {
                            // On failure e.Result stays null, so the completed handler below sets
                            // DataTable to null.
                            MessageBox.Show(ex.Message);
                        }
                    };
                    // Runs on the thread that started the worker, so the bound DataTable is
                    // replaced there and the busy flag is cleared after both success and failure.
                    worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    worker.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// After confirmation, deletes the selected rows in one request, but only if none of them
        /// has been sent.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (DataTable == null)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                List<DataRow> selectList = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

                if (selectList.Count > 0)
                {
                    if (MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        string err = "";
                        List<object> param = new List<object>();
                        foreach (DataRow item in selectList)
                        {
                            // A row with SEND_STATUS 2 blocks the whole delete: its bag number is
                            // listed and nothing is posted, not even the unsent rows.
                            if (Converter.Convert<int?>(item["SEND_STATUS"]) == 2)
                            {
                                err += Language.Get("Lang.BagNumber")+':'+item["BAG_NUM"] +Language.Get("Lang.Sent")+"\r\n";
                            }
                            else
                            {
                                // Each row becomes an object with a single id key; rows with IDs 5
                                // and 9 serialize to [{"id":5},{"id":9}].
                                Dictionary<string, long> data = new Dictionary<string, long>();
                                // long.Parse throws on an empty or non-numeric ID, and the outer
                                // catch shows that message.
                                data.Add("id", long.Parse(item["ID"].ToString()));
                                param.Add(data);
                            }
                        }
                        if (!string.IsNullOrEmpty(err))
                        {
                            MessageBox.Show(err);
                            return;
                        }
                        try
                        {
                            string paras = JsonConvert.SerializeObject(param);
                            Result<int?> result = DataRequest.Post<int?>("/siteForwarding/delete", paras, 60000, true);
                            if (result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // Reloads only after a successful delete; on failure the grid
                                // keeps its rows.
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
        /// <summary>
        /// Opens the edit dialog for the current Row. It passes the row's ID and bag number to the
        /// dialog's view model before showing it, and reloads when the dialog closes with a true
        /// result.
        /// </summary>
        public void Update()
        {
            if (Row != null)
            {
                int? Id = Converter.Convert<int?>(Row["ID"]);
                string BagNum1 = Converter.Convert<string>(Row["BAG_NUM"]);
                SiteForwardingEditWindow siteForwardingEditWindow = new SiteForwardingEditWindow();
                (siteForwardingEditWindow.DataContext as SiteForwardingEditViewModel).Id = Id;
                (siteForwardingEditWindow.DataContext as SiteForwardingEditViewModel).BagNum = BagNum1;
                if (siteForwardingEditWindow.ShowDialog() == true)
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
        /// Shows the detail dialog for the current Row's bag number; the dialog's result causes no
        /// reload.
        /// </summary>
        public void Detailed()
        {
            string BagNum = "";

            if (Row != null)
            {
                BagNum = Converter.Convert<string>(Row["BAG_NUM"]);

                SiteForwardingDetailedWindow siteForwardingDetailedWindow = new SiteForwardingDetailedWindow();
                (siteForwardingDetailedWindow.DataContext as SiteForwardingDetailedViewModel).BagNum = BagNum;
                if (siteForwardingDetailedWindow.ShowDialog() == true)
                {

                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }

        }
        /// <summary>
        /// Opens the bag scan dialog and reloads only when it returns true, meaning it was accepted
        /// rather than cancelled.
        /// </summary>
        public void ScanBag()
        {
            SiteForwardingScanBagWindow siteForwardingScanBagWindow = new SiteForwardingScanBagWindow();
            if (siteForwardingScanBagWindow.ShowDialog() == true)
            {
                Query();
            }
        }
        /// <summary>
        /// Opens the reception scan dialog and, as with ScanBag, reloads only on a true result.
        /// </summary>
        public void ScanReception()
        {
            SiteForwardingScanReceptionWindow siteForwardingScanReceptionWindow = new SiteForwardingScanReceptionWindow();
            if (siteForwardingScanReceptionWindow.ShowDialog() == true)
            {
                Query();
            }
        }

        /// <summary>
        /// Writes the rows currently in DataTable, at most the 5000 that Query loaded, to an Excel
        /// file with localized headers, reading each column by its database name.
        /// </summary>
        public void Export()
        {
            // The send and receive status columns are turned into display text through
            // ResourceUtils.Status with their resource key; RECEIVE_RESULT and the other columns
            // are written as stored.
            List<ExcelGridTextColumn> excelColumn = new List<ExcelGridTextColumn>()
           {
                new ExcelGridTextColumn(Language.Get("Lang.BatchNumber"), "BATCH_NUM"),
                new ExcelGridTextColumn(Language.Get("Lang.BagNumber"), "BAG_NUM"),
                new ExcelGridTextColumn(Language.Get("Lang.SendingSite"), "SEND_SITE"),
                new ExcelGridTextColumn(Language.Get("Lang.SendStatus"), "SEND_STATUS",value=> { return ResourceUtils.Status("SiteForwarding.SendStatus",value); }),
                new ExcelGridTextColumn(Language.Get("Lang.Sendering"), "SENDER"),
                new ExcelGridTextColumn(Language.Get("Lang.SendingTime"), "SEND_DATE"),
                new ExcelGridTextColumn(Language.Get("Lang.ReceivingSite"), "RECEIVE_SITE"),
                new ExcelGridTextColumn(Language.Get("Lang.ReceivingStatus"), "RECEIVE_STATUS",value=> { return ResourceUtils.Status("SiteForwarding.ReceiveStatus",value); }),
                new ExcelGridTextColumn(Language.Get("Lang.Receiver"), "RECEIVER"),
                new ExcelGridTextColumn(Language.Get("Lang.ReceivingTime"), "RECEIVE_DATE"),
                new ExcelGridTextColumn(Language.Get("Lang.ReceivingResult"), "RECEIVE_RESULT"),
                new ExcelGridTextColumn(Language.Get("Lang.SendANote"), "SEND_MEMO"),
                new ExcelGridTextColumn(Language.Get("Lang.ReceivingNotes"), "RECEIVE_MEMO")
           };

            ExportUtils.ToExcel(DataTable, excelColumn, Language.Get("Lang.SiteForwarding"));
        }
    }
}
