/*
 * Runs a WPF screen for forwarding orders. Query and Search build Oracle-style SQL from the bound
 * filter properties and load at most 5000 order rows, joined to their transfer records, into
 * DataTable, with IsSelected, RowStatus and RowResult columns added. Send posts each selected
 * waybill with the chosen ServiceTypeId to the transfer endpoint, at most three pool threads at a
 * time, and writes progress and outcome back into the same rows, which Export can then write to
 * Excel. IsSelectAll, Send, Export and Delete all work on whatever table the last Query or Search
 * produced, so one of those must run first.
 */
using AForge.Video;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using Export;
using TMS.Client.Utils;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.CS
{
    /// <summary>
    /// Inherits RaisePropertyChanged from Prism's NotificationObject, so every setter below tells
    /// bound controls about its new value.
    /// </summary>
    public class OrderTransferViewModel : NotificationObject
    {

        #region
        /// <summary>
        /// The constructor checks the permission first, then creates the commands, so the
        /// forwarding controls already have their visibility before the view binds.
        /// </summary>
        public OrderTransferViewModel()
        {
            string code = "W_OrderForwarding";
            IsDisplayM = UserPermition.HasPermition(code);
            if (IsDisplayM == true)
            {
                // Visibility is held as a string naming a Visibility member, so a binding can
                // convert "Visible" or "Collapsed" directly.
                OrderForwardingAuth = "Visible";
            }
            else
            {
                OrderForwardingAuth = "Collapsed";
            }


            // The commands are built without a CanExecute delegate, so they are always enabled;
            // each handler checks its own preconditions and shows a message instead.
            QueryCommand = new DelegateCommand(Query);
            ClientCommand = new DelegateCommand(Client);
            SendCommand = new DelegateCommand(Send);
            ExportCommand = new DelegateCommand(Export);
            DetailCommand = new DelegateCommand(Detail);
            // Lets the view run the synchronous text search through a plain delegate rather than a
            // command, passing the typed text.
            SearchAction = Search;
        }

        private bool _isLoading = false;
        private bool _isDropDownOpen = false;
        /// <summary>
        /// Nullable so a three-state select-all box can show a mixed state; null leaves the row
        /// selections as they are.
        /// </summary>
        private bool? _IsSelectAll = false;
        private bool _isDisplayM;
        private string _orderForwardingAuth;
        private string _serviceTypeId;
        private string _transferType;

        /// <summary>
        /// Replaced as a whole by Query, Search and the completion of Detail; Send also locks on
        /// this object while its pool threads edit rows.
        /// </summary>
        private DataTable _dataTable;


        /// <summary>
        /// The row currently selected in the grid; Detail reads its ID, WAYBILL_NUM and CLIENT_ID
        /// columns.
        /// </summary>
        private DataRowView _row;

        #endregion

        #region property

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand SendCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }

        public Action<string> SearchAction { get; set; }

        public bool IsDisplayM
        {

            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged(() => IsDisplayM);
            }
        }

        public string OrderForwardingAuth
        {

            get
            {
                return _orderForwardingAuth;
            }
            set
            {
                _orderForwardingAuth = value;
                this.RaisePropertyChanged(() => OrderForwardingAuth);
            }
        }
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged(() => IsLoading);
            }
        }

        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                this.RaisePropertyChanged(() => IsDropDownOpen);
            }
        }

        public string ServiceTypeId
        {
            get { return _serviceTypeId; }
            set
            {
                _serviceTypeId = value;
                this.RaisePropertyChanged(() => ServiceTypeId);
            }
        }
        public string TransferType
        {
            get { return _transferType; }
            set
            {
                _transferType = value;
                this.RaisePropertyChanged(() => TransferType);
            }
        }

        /// <summary>
        ///数据表集合
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged(() => DataTable);
            }
        }
        /// <summary>
        /// 数据表当前行状态
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged(() => Row);
            }
        }
        /// <summary>
        /// 数据表行全选
        /// </summary>
        public bool? IsSelectAll
        {
            get => _IsSelectAll;
            set
            {
                _IsSelectAll = value;
                // Writes true or false into every row's IsSelected column; a null value, or no
                // table loaded yet, changes no row.
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }
                this.RaisePropertyChanged(() => IsSelectAll);
            }
        }

        /// <summary>
        /// These backing fields are public, and assigning one directly skips the change
        /// notification that its property raises.
        /// </summary>
        public int? _serviceProviderId;
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set
            {
                _serviceProviderId = value;
                this.RaisePropertyChanged(() => ServiceProviderId);
            }
        }

        public string _expressModel;
        public string ExpressModel
        {
            get { return _expressModel; }
            set
            {
                _expressModel = value;
                this.RaisePropertyChanged(() => ExpressModel);
            }
        }

        public string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged(() => ClientName);
            }
        }

        public int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged(() => ClientId);
            }
        }

        public string _waybillNumber;
        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set
            {
                _waybillNumber = value;
                this.RaisePropertyChanged(() => WaybillNumber);
            }
        }

        /// <summary>
        /// 是否显示转单号
        /// </summary>
        public bool _transfernumber = false;
        public bool Transfernumber
        {
            get => _transfernumber;
            set
            {
                _transfernumber = value;
                this.RaisePropertyChanged(() => Transfernumber);
            }
        }
        public DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                this.RaisePropertyChanged(() => StartTime);
            }
        }

        public DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                this.RaisePropertyChanged(() => EndTime);
            }
        }

        public string _des = "";
        public string Des
        {
            get { return _des; }
            set
            {
                _des = value;
                this.RaisePropertyChanged(() => Des);
            }
        }

        /// <summary>
        /// Compared in Query as a quoted literal: a Status of 2 gives "and t.status = '2'".
        /// </summary>
        public int? _status;
        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                this.RaisePropertyChanged(() => Status);
            }
        }


        #endregion

        #region method
        /// <summary>
        /// Opens the order editor for the selected row. The editor's view model gets the id,
        /// waybill number and client id, and a confirmed dialog re-runs Query. That reload discards
        /// current selections and send results.
        /// </summary>
        public void Detail()
        {
            if (Row != null)
            {
                OrderEditingWindow win = new OrderEditingWindow();
                (win.DataContext as OrderEditingViewModel).Id = Row["ID"].Convert<int?>();
                (win.DataContext as OrderEditingViewModel).Num = Row["WAYBILL_NUM"].Convert<string>();
                (win.DataContext as OrderEditingViewModel).ClientId = Row["CLIENT_ID"].Convert<int?>();
                var ok = win.ShowDialog();
                if (ok == true)
                {
                    Query();
                }
            }
            else
            {
                // Reached when no grid row is current, so there is nothing to edit.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        //显示客户选择窗口
        public void Client()
        {
            // Only a confirmed dialog copies the chosen client; Query filters on ClientName, not
            // ClientId.
            ClientSelectWindow win = new ClientSelectWindow();
            var ok = win.ShowDialog();
            if (ok == true)
            {
                this.ClientId = win.ClientId;
                this.ClientName = win.ClientName;
            }
        }
        /// <summary>
        /// 查詢
        /// </summary>
        public void Query()
        {
            try
            {
                // Each fragment starts with "and" and is placed after "where 1 = 1", so any mix of
                // filters, including none, still gives a valid where clause.
                string expressModel = "";
                string clietString = "";
                string wayBillString = "";
                string statusString = "";
                string time = "";
                // An express model equal to "无" is treated like an empty one and adds no filter.
                if (!string.IsNullOrEmpty(ExpressModel) && ExpressModel != "无")
                {
                    // Doubling single quotes keeps the value inside the SQL string literal, so
                    // O'Neil becomes O''Neil.
                    expressModel += string.Format(@"and t.expressName='{0}'", this.ExpressModel?.Replace("'", "''"));
                }
                if (!string.IsNullOrEmpty(ClientName))
                {
                    // Substring match: a client name of "ab" matches any name containing "ab".
                    clietString += string.Format(@"and t. clientName like '%{0}%'", ClientName.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(WaybillNumber))
                {
                    string waybillString = "";
                    // Lines are split only on CRLF, so "A1\r\nB2" gives A1 and B2, while a bare LF
                    // stays inside one entry.
                    string[] waybillArr = Regex.Split(WaybillNumber, "\r\n", RegexOptions.IgnoreCase);

                    foreach (string item in waybillArr)
                    {
                        string filterWaybillNumber = item.ToString().Trim();
                        // When the rule returns a non-empty number it replaces the typed text;
                        // otherwise the trimmed input is used as is.
                        string regularWaybillNumber = WaybillNumberRule.ReturnNo(filterWaybillNumber);
                        if (!string.IsNullOrEmpty(regularWaybillNumber))
                        {
                            filterWaybillNumber = regularWaybillNumber;
                        }
                        // Every entry, blank lines included, becomes a quoted item followed by a
                        // comma, so A1 and B2 build "'A1','B2',".
                        waybillString += string.Format(@"'{0}',", filterWaybillNumber.Replace("'", "''"));
                    }
                    // Drops the last comma. At least one entry always exists here because
                    // WaybillNumber is not blank, so a comma is always found.
                    waybillString = waybillString.Substring(0, waybillString.LastIndexOf(","));

                    wayBillString += string.Format(@"and t.waybill_num in ({0})", waybillString);

                }

                if (Status != null)
                {
                    statusString += string.Format(@"and t.status = '{0}'", Status);
                }

                if (StartTime != null)
                {
                    // The invariant culture keeps the text as digits in yyyy-MM-dd whatever the UI
                    // culture is, matching the TO_DATE mask. trunc removes the time part of
                    // create_date, so both ends of the range include whole days.
                    var start = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    var starttime = string.Format("{0}{1}{2}", "TO_DATE('", start, "','yyyy-MM-dd')");
                    time += string.Format(" AND trunc(t .create_date)>={0}", starttime);

                }
                if (EndTime != null)
                {
                    var end = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    var endtime = string.Format("{0}{1}{2}", "TO_DATE('", end, "','yyyy-MM-dd')");

                    time += string.Format(" AND trunc(t .create_date)<={0}", endtime);
                }
                // The inner select joins each order to its express model, client and provider
                // name. The provider is reached through the service type table, so service_type_id
                // resolves to the provider owning that type. The outer left join adds transfer
                // records by waybill number: an order with no transfer still appears with empty
                // transfer columns, and an order with several transfers appears once per transfer.
                // rownum is applied outside the ordered subquery, so the 5000 rows kept are the
                // first in transfer_date descending order. In Oracle that order puts rows with no
                // transfer date first.
                string sql = string.Format(@"
                                  select * from
                                            (
                                                select 
                                                       t.clientName,
                                                       t.expressName,
                                                       t.serviceProvideName,
                                                       t.waybill_num,
                                                       t.create_date,
                                                       t.client_id,
                                                       a.transfer_num,
                                                       a.service_provider next_provider,
                                                       a.transfer_date,
                                                       a.transfer_user,
                                                       t.id,
                                                       t.des,
                                                       t.weight,
                                                       t.status,
                                                       t.memo,
                                                       t.manager_name,
                                                       t.receiver_name,
                                                       t.receiver_addr,
                                                       t.receiver_city,
                                                       t.receiver_postcode,
                                                       t.receiver_province,
                                                       t.receiver_country,
                                                       t.receiver_phone,
                                                       t.receiver_sms
                                                  from （select            c.name clientName,
                                                       e.name              expressName,
                                                       s.name              serviceProvideName,
                                                       o.client_id,
                                                       o.des,
                                                       o.weight,
                                                       o.waybill_num,
                                                       o.status,
                                                       o.memo,
                                                       o.create_date,
                                                       o.manager_name,
                                                       o.id,
                                                       o.receiver_name,
                                                       o.receiver_addr,
                                                       o.receiver_city,
                                                       o.receiver_postcode,
                                                       o.receiver_province,
                                                       o.receiver_country,
                                                       o.receiver_phone,
                                                       o.receiver_sms
                                                  from t_order o
                                                  left join t_express_model e
                                                    on o.express_model_code = e.code
                                                  left join (select s.name,t.id from t_service_provider s 
                                            left join t_service_type t 
                                            on s.id=t.service_provider_id) s
                                                    on o.service_type_id = s.id
                                                  left join t_client c
                                                    on o.client_id = c.id）t
                                                  left join t_order_transfer a
                                                    on t.waybill_num = a.waybill_num 
                                              where 1 = 1 {0} order by a.transfer_date desc
                                            ) where rownum <= 5000", expressModel + clietString + wayBillString + statusString + time);


                if (!string.IsNullOrEmpty(sql))
                {
                    // Empties the grid at once, so old rows are gone while the new query runs.
                    DataTable?.Clear();
                    // DoWork runs on a pool thread. RunWorkerCompleted is raised back on the
                    // thread that started the worker, so the result reaches the UI through
                    // e.Result.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (sender, e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            // The three extra columns are added to the result: the selection flag
                            // used by select-all and Send, and the status and result text that
                            // Send fills in.
                            var result = DataRequest.Query(sql, new DataColumn[] { DataColumnUtils.IsSelectedDefaultFalse, DataColumnUtils.RowStatus, DataColumnUtils.RowResult }, true);
                            e.Result = result;
                        }
                        catch (Exception exe)
                        {
                            // After a failure e.Result stays unset, so the completion handler
                            // below stores null in DataTable.
                            MessageBox.Show(exe.Message);
                        }
                    };
                    bw.RunWorkerCompleted += (sender, e) =>
                    {
                        // The as-cast turns a missing result into null instead of throwing, and
                        // IsLoading is cleared in both cases.
                        DataTable = e.Result as DataTable;
                        IsLoading = false;
                    };
                    bw.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        public void Send()
        {
            // Send needs a loaded table, because the selection and result columns exist only in
            // query results.
            if (DataTable == null)
                return;
            // Every row must hold a boolean in IsSelected: bool.Parse accepts only the text True
            // or False, in any letter case.
            var list = DataTable.AsEnumerable()
                .Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();

            if (list.Count == 0 || list == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
            else if (ServiceTypeId == null)
            {
                // ServiceTypeId is sent with every waybill, so nothing is posted until a service
                // type is chosen.
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceType"));
            }
            else
            {
                try
                {
                    // A dedicated thread queues the items and then blocks on the countdown, so the
                    // UI thread stays free during the whole batch.
                    Thread th = new Thread(() =>
                    {
                        // These calls change the thread pool settings for the whole process, not
                        // only for this batch.
                        ThreadPool.SetMinThreads(1, 1);
                        ThreadPool.SetMaxThreads(3, 3);   //最大3个线程
                        // The count equals the number of selected rows, and each work item signals
                        // exactly once in its finally block. Wait therefore returns only after
                        // every item has finished, whether it succeeded, failed or threw.
                        CountdownEvent handler = new CountdownEvent(list.Count);
                        foreach (DataRow item in list)
                        {
                            // The waybill number is read on the queuing thread and passed as the
                            // work item's state; the row itself is captured for the result
                            // updates.
                            string row = item["WAYBILL_NUM"].Convert<string>();
                            ThreadPool.QueueUserWorkItem((state) =>
                            {
                                try
                                {
                                    // 发送转运一步走接口
                                    var parameter = new
                                    {
                                        waybillNum = state as string,
                                        serviceTypeId = ServiceTypeId
                                    };
                                    // Work items run at the same time on pool threads, and every
                                    // write to row columns takes the lock on the table. Status 1
                                    // marks a row as sending.
                                    lock (DataTable)
                                    {
                                        item["RowResult"] = Utils.Language.Get("Lang.IsSending");
                                        item["RowStatus"] = 1;
                                    }

                                    string json = JsonConvert.SerializeObject(parameter);
                                    // The reply holds Status, Message and Data, and Data is read
                                    // as a TransferResult with the transfer number and next
                                    // provider.
                                    var result = DataRequest.Post<TransferResult>("/orderTransfer", json, 60000);
                                    bool? isSuccess = null;
                                    // Only the exact status text "success" counts as success; any
                                    // other value marks the row as failed.
                                    if (result.Status == "success")
                                    {
                                        isSuccess = true;
                                    }
                                    else
                                    {
                                        isSuccess = false;
                                    }
                                    // Transfer number and next provider are written whenever the
                                    // reply carries data, even when the status is not success.
                                    if (result.Data != null)
                                    {
                                        lock (DataTable)
                                        {
                                            item["TRANSFER_NUM"] = result.Data.transferNum;
                                            item["NEXT_PROVIDER"] = result.Data.providerCode;

                                        }
                                    }
                                    // Joins the localized outcome and any server message with a
                                    // colon, such as the failed text followed by ":" and the
                                    // server's reason.
                                    var message = isSuccess.Value ? Utils.Language.Get("Lang.Success") : Utils.Language.Get("Lang.Failed");
                                    if (!string.IsNullOrWhiteSpace(result.Message))
                                    {
                                        message = message + ":" + result.Message;
                                    }
                                    //添加本次刷新数据后，提示是否成功

                                    lock (DataTable)
                                    {
                                        item["RowResult"] = message;
                                        // Final row state: 2 for success, 3 for failure.
                                        item["RowStatus"] = (isSuccess.Value ? 2 : 3);
                                    }
                                }
                                catch
                                {
                                    //添加本次刷新数据后，提示是否成功
                                    lock (DataTable)
                                    {
                                        // Any exception in this item, including a missing reply,
                                        // marks the row with the generic error text and status 3,
                                        // without a server message.
                                        item["RowResult"] = Utils.Language.Get("Lang.Error");
                                        //修改行状态的数据
                                        item["RowStatus"] = 3;
                                    }
                                }

                                finally
                                {
                                    // Signalling in finally keeps the countdown exact, so Wait
                                    // cannot block forever because one item threw.
                                    handler.Signal();
                                }

                            }, row);
                        }
                        //操作完了所有消失，执行下面语句
                        handler.Wait();
                        // Shown from the sending thread after the last item has signalled.
                        MessageBox.Show(Utils.Language.Get("Lang.SendCompleted"));
                    });
                    // This catch only sees errors from creating or starting the thread; per-item
                    // errors are handled inside each work item.
                    th.Start();
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            // Each column pairs a localized header with a DataTable column name in the upper case
            // the query returns. RowResult exports the text left by the last Send.
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>
           {
                new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENTNAME"),
                new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"),
                new ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"),
                new ExcelGridTextColumn(Language.Get("Lang.ServiceProvider"), "SERVICEPROVIDENAME"),
                new ExcelGridTextColumn(Language.Get("Lang.ForwardDate"), "TRANSFER_DATE"),
                new ExcelGridTextColumn(Language.Get("Lang.Forwarder"), "TRANSFER_USER"),
                new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "TRANSFER_USER"),
                new ExcelGridTextColumn(Language.Get("Lang.Weight"), "WEIGHT"),
                new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"),
                new ExcelGridTextColumn(Language.Get("Lang.State"),"STATUS",value=>ResourceUtils.Status("Order",value)),
                new ExcelGridTextColumn(Language.Get("Lang.HandlePerson"), "MANAGER_NAME"),
                new ExcelGridTextColumn(Language.Get("Lang.ForwardResult"), "RowResult"),
                new ExcelGridTextColumn(Language.Get("Lang.NextProvider"), "NEXT_PROVIDER"),
                new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"),
                new ExcelGridTextColumn(Language.Get("Lang.Recipient"), "RECEIVER_NAME"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientPostcode"), "RECEIVER_POSTCODE"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientPhone"), "RECEIVER_PHONE"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientSms"), "RECEIVER_SMS"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientCountry"), "RECEIVER_COUNTRY"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientProvince"), "RECEIVER_PROVINCE"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientCity"), "RECEIVER_CITY"),
                new ExcelGridTextColumn(Language.Get("Lang.RecipientAddress"), "RECEIVER_ADDR")
           };
            // Exports the rows currently in the grid, including any changes Send has written into
            // them.
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.OrderTransfer"));
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Collects the ID of every selected row; with no table loaded the resulting
                // exception is caught below and shown as a message.
                var arr = DataTable.AsEnumerable()
                    .Where(i => bool.Parse(i["IsSelected"].ToString()))
                    .Select(i => i["ID"].ToString()).ToList();
                if (arr.Count > 0)
                {

                    // Nothing is posted unless the user confirms with OK.
                    MessageBoxResult promptBox = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.PriceList"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (promptBox == MessageBoxResult.OK)
                    {
                        var deleteId = new
                        {
                        };
                        string deleteParamsJson = Newtonsoft.Json.JsonConvert.SerializeObject(deleteId);
                        var result = DataRequest.Post<int?>("/price/deleteItem", deleteParamsJson);
                        // On success a success message is shown and Query reloads the grid;
                        // otherwise the server's message follows the failure text.
                        if (result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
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
        /// 実時搜索
        /// </summary>
        public void Search(string str)
        {
            // Matches the text against client name, waybill number and transfer number at once;
            // empty text adds no filter and returns the newest 5000 rows.
            string searchString = string.Empty;

            if (!string.IsNullOrEmpty(str))
            {
                // The text is upper-cased and its quotes doubled, and the same value fills both
                // placeholders. Because AND binds tighter than OR, the clause reads as (1 = 1 and
                // client match) or waybill match or transfer match, which equals any of the three
                // matches.
                searchString = string.Format("and t.clientName like '%{0}%' or t.waybill_num like '%{1}%' or a.transfer_num like '%{1}%'", str.ToUpper().Replace("'", "''"), str.ToUpper().Replace("'", "''"));
            }

            try
            {
                // Unlike Query, this joins the provider directly through service_provider_id and
                // adds a providerCode column taken from the order id. It has no status or date
                // filters but keeps the same ordering and the 5000-row limit.
                string sql = string.Format(@"
                                  select * from
                                            (
                                                select 
                                                       t.id providerCode,
                                                       t.id,
                                                       t.client_id,
                                                       t.clientName,
                                                       t.expressName,
                                                       t.serviceProvideName,
                                                       t.waybill_num,
                                                       a.transfer_num,
                                                       a.service_provider next_provider,
                                                       a.transfer_date,
                                                       a.transfer_user,
                                                       t.des,
                                                       t.weight,
                                                       t.status,
                                                       t.memo,
                                                       t.manager_name,
                                                       t.receiver_name,
                                                       t.receiver_addr,
                                                       t.receiver_city,
                                                       t.receiver_postcode,
                                                       t.receiver_province,
                                                       t.receiver_country,
                                                       t.receiver_phone,
                                                       t.receiver_sms
                                                  from （select            c.name clientName,
                                                       e.name              expressName,
                                                       s.name              serviceProvideName,
                                                       o.client_id,
                                                       o.des,
                                                       o.weight,
                                                       o.waybill_num,
                                                       o.status,
                                                       o.memo,
                                                       o.create_date,
                                                       o.manager_name,
                                                       o.id,
                                                       o.receiver_name,
                                                       o.receiver_addr,
                                                       o.receiver_city,
                                                       o.receiver_postcode,
                                                       o.receiver_province,
                                                       o.receiver_country,
                                                       o.receiver_phone,
                                                       o.receiver_sms
                                                  from t_order o
                                                  left join t_express_model e
                                                    on o.express_model_code = e.code
                                                  left join t_service_provider s
                                                    on o.service_provider_id = s.id
                                                  left join t_client c
                                                    on o.client_id = c.id）t
                                                  left join t_order_transfer a
                                                    on t.waybill_num = a.waybill_num 
                                              where 1 = 1 {0} order by a.transfer_date desc
                                            ) where rownum <= 5000 ", searchString);
                // Runs on the calling thread, unlike Query, and replaces DataTable directly with
                // the same three extra columns.
                DataTable = DataRequest.Query(sql, new DataColumn[] { DataColumnUtils.IsSelectedDefaultFalse, DataColumnUtils.RowStatus, DataColumnUtils.RowResult }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }

    /// <summary>
    /// 多线程发送操作结果
    /// </summary>
    public class TransferResult
    {
        /// <summary>
        /// 选中的下一步渠道
        /// </summary>
        public string providerCode { get; set; }

        /// <summary>
        /// 转单号
        /// </summary>
        public string transferNum { get; set; }
    }

}
