/*
 * Backs a WPF screen that lists the items of one client bill and lets the user add, edit, delete,
 * import and price-check them. Each DelegateCommand built in the constructor runs one public
 * method. Most of those methods send JSON to a server endpoint through DataRequest and then call
 * Query to reload the grid. Id and ClientId are set before the commands run and name the bill and
 * client that every request targets. Row is the grid's current row, used by the single-row
 * actions, while the IsSelected column marks the rows used by the batch actions.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;

namespace TMS.Client.ViewModels.FM
{
    internal class DetailedBillInquiryViewModel : NotificationObject
    {
        /// <summary>
        /// 页面风格
        /// </summary>
        private string _detailBillVisi;

        /// <summary>
        /// Starts as the text "Visible", so whatever binds IsVisi shows from the start until the
        /// value is changed.
        /// </summary>
        private string _isVisi = "Visible";

        /// <summary>
        /// Backing field for Id, the bill whose items Query loads; while it is null Query matches
        /// no bill.
        /// </summary>
        private long? _id;

        /// <summary>
        /// Backing field for ClientId, which is passed to the add window and put into each
        /// replenishment import record.
        /// </summary>
        private int? _clientId;

        private DateTime? _deductionDate;

        private DataTable _dataTable;

        private DataRowView _row;

        /// <summary>
        /// Localized template file name, set at construction. Confirm uses it both as the name of
        /// the download and as the last segment of its target path.
        /// </summary>
        private string _template = Language.Get("Lang.ReplenishmentTemplate");
        /// <summary>
        /// MemoCommand has a private setter, as does CheckBillCommand; the other commands have
        /// public setters, but the constructor assigns all of them.
        /// </summary>
        public DelegateCommand MemoCommand { get; private set; }
        public DelegateCommand QueryCommand { get; set; }

        public DelegateCommand DeleteCommand { get; set; }

        public DelegateCommand AddCommand { get; set; }

        public DelegateCommand ReplenishmentImportCommand { get; set; }
        public DelegateCommand ReconciliationImportCommand { get; set; }

        public DelegateCommand DownloadTemplateCommand { get; set; }
        public DelegateCommand ConfirmCommand { get; set; }

        public DelegateCommand ModifyCommand { get; set; }
        public DelegateCommand CheckBillCommand { get; private set; }

        /// <summary>
        /// Each property setter stores its value and raises PropertyChanged with the property's own
        /// name, so bound controls refresh on every assignment, even when the value is unchanged.
        /// </summary>
        public string DetailBillVisi
        {
            get { return _detailBillVisi; }
            set
            {
                _detailBillVisi = value;
                RaisePropertyChanged("DetailBillVisi");
            }
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        public string IsVisi
        {
            get { return _isVisi; }
            set
            {
                _isVisi = value;
                RaisePropertyChanged("IsVisi");
            }
        }

        public DateTime? DeductionDate
        {
            get { return _deductionDate; }
            set
            {
                _deductionDate = value;
                RaisePropertyChanged("DeductionDate");
            }
        }

        /// <summary>
        /// Filled by Query. It holds the joined bill-item rows plus the IsSelected and CHECK_RESULT
        /// columns that Delete and CheckBill read and write.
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
        /// The grid's current row. UpdateMemo and ModifyBill read from it and refuse to run while
        /// it is null.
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

        public string Template {
            get { return _template; }
            set
            {
                _template = value;
                RaisePropertyChanged("Template");
            }
        }

        /// <summary>
        /// Binds each command to its handler. The commands get no can-execute predicate, so each
        /// handler checks for a selected row or data on its own.
        /// </summary>
        public DetailedBillInquiryViewModel()
        {
            MemoCommand = new DelegateCommand(UpdateMemo);
            QueryCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            AddCommand = new DelegateCommand(Add);
            ReplenishmentImportCommand = new DelegateCommand(ImportReplenishment);
            ReconciliationImportCommand = new DelegateCommand(ImportReconciliation);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            ConfirmCommand = new DelegateCommand(Confirm);
            ModifyCommand = new DelegateCommand(ModifyBill);
            CheckBillCommand = new DelegateCommand(CheckBill);
        }

        /// <summary>
        /// 查询信息
        /// </summary>
        public void Query()
        {
            try
            {
                // Builds the extra WHERE clause. For example, Id = 15 gives "where 1=1 and cb.id
                // =15". With no Id the clause is "and cb.id=0", and DeductionDate is reset to the
                // current time.
                string condition = "";
                if (Id.HasValue) {
                    condition += $"and cb.id ={Id}";
                }
                else
                {
                    condition += $"and cb.id=0";
                    DeductionDate = DateTime.Now;
                }
                // Starts from the bill items and left-joins each item's order (by waybill number),
                // its express model, its bill and the bill's client. Order fees and status
                // therefore come back as nulls for waybills with no matching order.
                string sql = $@"
                                            select
                                                  cbi.id,
                                                  c.name as client_name,
                                                  cbi.waybill_num,
                                                  cbi.transfer_num,
                                                  e.name express_name,
                                                  o.create_date,
                                                  o.weight,
                                                  o.total_amount,
                                                  o.base_fee,
                                                  o.fuel_fee,
                                                  o.customs_fee,
                                                  o.pick_fee,
                                                  o.ship_fee,
                                                  o.pack_fee,
                                                  o.check_fee,
                                                  o.remote_fee,
                                                  o.other_fee,
                                                  o.insurance_fee,
                                                  o.tariff_fee,
                                                  o.non_standard_fee,
                                                  o.discount,
                                                  o.base_fee_memo,
                                                  o.status,
                                                  cbi.amount,
                                                  cbi.weight bill_weight,
                                                  cbi.memo1,
                                                  cbi.memo2,
                                                  cbi.memo,
                                                  cbi.type,
                                                  o.manager_name,
                                                  cb.id as bill_id,
                                                  cb.modify_user,
                                                  cb.modify_date,
                                                  cb.client_id
                                                  from t_client_bill_item cbi
                                                  left join t_order o
                                                  on o.waybill_num=cbi.waybill_num
                                                  left join t_express_model e 
                                                  on o.express_model_code=e.code
                                                  left join t_client_bill cb
                                                  on cb.id =  cbi.bill_id
                                                  left join t_client c
                                                  on c.id = cb.client_id
                                                  where 1=1 {condition}";
                // The two DataColumn arguments come from DataColumnUtils, and their names match
                // the IsSelected flag that Delete and CheckBill read and the CHECK_RESULT cell
                // that CheckBill writes. The new table replaces the old one, so any earlier check
                // results are lost on reload.
                DataTable = DataRequest.Query(sql, new DataColumn[] { DataColumnUtils.IsSelectedDefaultFalse, DataColumnUtils.CHECK_RESULT }, true);
            }
            catch (Exception ex)
            {
                // Any query failure is shown as the raw exception message, and DataTable keeps its
                // previous contents.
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
                // Collects the ID of every row whose IsSelected text parses as true. If DataTable
                // is null, or a flag's text is not a boolean literal, an exception is thrown and
                // the outer catch shows its message.
                var ids = DataTable.AsEnumerable().Where<DataRow>(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (ids.Count > 0)
                {
                    var msg = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Bill"),
                           Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (msg == MessageBoxResult.OK)
                    {
                        // Wraps each ID as a one-key dictionary. Selected IDs 7 and 9 serialize to
                        // [{"id":7},{"id":9}]. long.Parse throws if an ID cell is not numeric.
                        var listBillItem = new List<object>();
                        foreach (var item in ids)
                        {
                            var model = new Dictionary<string, long>();
                            model.Add("id", long.Parse(item.ToString()));
                            listBillItem.Add(model);
                        }
                        try
                        {
                            var str = JsonConvert.SerializeObject(listBillItem);
                            // Deletes all selected items in one request with a 60000 timeout. The
                            // grid reloads only after a "success" status; otherwise the server's
                            // message is appended to the failure text.
                            var result = DataRequest.Post<int?>("/fm/clientBill/deleteBillItem", str, 60000, true);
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
        /// 更新备注
        /// </summary>
        public void UpdateMemo()
        {
            // Row must be set, because its MEMO and ID cells seed the memo editor.
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            var win = new UpdateBillMemoWindow();
            var vm = win.DataContext as UpdateBillMemoViewModel;
            vm.Memo = Converter.Convert<string>(Row["MEMO"]);
            // The item ID is converted to int? here, although Id on this class is long?.
            vm.Id = Converter.Convert<int?>(Row["ID"]);
            // ShowDialog blocks until the memo window closes. The grid reloads only when the
            // dialog result is true, so a cancelled edit costs no server round trip.
            var result = win.ShowDialog();
            if (result == true)
            {
                Query();
            }
        }

        /// <summary>
        /// 新增账单
        /// </summary>
        public void Add()
        {
            // The add window receives the current bill and client ids, so new items join the bill
            // being viewed, and the grid reloads only on a true dialog result.
            var win = new DetailedBillAddWindow();
            var vm = win.DataContext as DetailedBillAddViewModel;
            vm.BillId = Id;
            vm.ClientId = ClientId;
            var result = win.ShowDialog();
            if (result == true)
            {
                Query();
            }
        }

        /// <summary>
        /// 导入账单
        /// </summary>
        public void ImportReplenishment()
        {
            var dialog = new OpenFileDialog();
            // Restricts the file picker to .xls and .xlsx files.
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                // Maps localized header texts to the column names ExcelToTable should produce. The
                // import thus expects the sheet headers in the current UI language.
                var headDir = new Dictionary<string, string>();
                headDir.Add(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM");
                headDir.Add(Language.Get("Lang.BillingAmount"), "AMOUNT");
                headDir.Add(Language.Get("Lang.Instructions"), "MEMO");
                // ExcelToTable runs before the try block, so only errors raised while building or
                // posting the batch get the Excel error prefix below.
                var dt = Utils.ExcelHelper.ExcelToTable(dialog.FileName, headDir);
                try
                {
                    var billList = new List<object>();
                    foreach (DataRow item in dt.Rows)
                    {
                        // Each sheet row becomes one new item on the current bill with Type fixed
                        // at 2. The cell values are passed through as read, with no conversion.
                        var model = new
                        {
                            BillId = Id,
                            ClientId = ClientId,
                            WayBill = item["WAYBILL_NUM"],
                            Amount = item["AMOUNT"],
                            Memo = item["MEMO"],
                            Type = 2,
                        };

                        billList.Add(model);
                    }
                    var list = JsonConvert.SerializeObject(billList);
                    // Sends the whole sheet as one batch. A single status covers all rows, and the
                    // grid reloads only on success.
                    var result1 = DataRequest.Post<int?>("/fm/clientBill/addBatchBillItem", list, 60000, true);
                    if (result1.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.AddSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.AddFailed"));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                }
            }
        }

        /// <summary>
        /// 客戶导入账单
        /// </summary>
        public void ImportReconciliation()
        {
            // Collects one line per row the server rejects; when empty at the end, every row
            // succeeded.
            var str = "";
            var dialog = new OpenFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                // Expects five headers. The Memo column fills MEMO2 and the Instructions column
                // fills MEMO, and these are then sent as Memo1 and Memo2.
                var headDir = new Dictionary<string, string>();
                headDir.Add(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM");
                headDir.Add(Language.Get("Lang.BillingAmount"), "AMOUNT");
                headDir.Add(Language.Get("Lang.BillWeight"), "BILL_WEIGHT");
                headDir.Add(Language.Get("Lang.Memo"), "MEMO2");
                headDir.Add(Language.Get("Lang.Instructions"), "MEMO");
                var dt = Utils.ExcelHelper.ExcelToTable(dialog.FileName, headDir);
                try
                {
                    // Unlike the replenishment import, each row is posted on its own, so rows
                    // before a failing row stay updated and later rows are still tried.
                    foreach (DataRow item in dt.Rows)
                    {
                        var params1 = new
                        {
                            BillItemId = Id,
                            WaybillNum = item["WAYBILL_NUM"],
                            Amount = item["AMOUNT"],
                            Weight = item["BILL_WEIGHT"],
                            Memo1 = item["MEMO2"],
                            Memo2 = item["MEMO"]
                        };
                        var str1 = JsonConvert.SerializeObject(params1);
                        var result1 = DataRequest.Post<int?>("/fm/clientBill/updateBillItem", str1, 60000, true);
                        if (result1.Status == "success")
                        {
                        }
                        else {
                            // Appends the waybill number and server message for a rejected row,
                            // followed by CRLF. For example, two rejected rows produce two lines
                            // in the final message box.
                            str = str + Language.Get("Lang.BillNumber") + ":" + item["WAYBILL_NUM"] + result1.Message + "\r\n";
                        }
                    }
                    if (string.IsNullOrEmpty(str))
                    {
                        MessageBox.Show(Language.Get("Lang.DoSuccess"));
                    }
                    else {
                        MessageBox.Show(str);
                    }
                    // Reloads even after partial failure, so the grid shows the rows that did
                    // update.
                    Query();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                }
            }
        }

        /// <summary>
        /// 下载模版
        /// </summary>
        public void DownloadTemplate()
        {
            // Gives the template window this view model as its DataContext, so it binds directly
            // to Template and ConfirmCommand here and needs no view model of its own.
            var win = new BilltemplateSelectWindow();
            win.DataContext = this;
            win.ShowDialog();
        }

        public void Confirm() {
            // An empty Template skips the download without a message.
            if (!string.IsNullOrEmpty(Template))
            {
                var fileName = Template;
                // Target path is the process working directory plus a backslash and the template
                // name. For example, "C:\Run" and "T.xlsx" give "C:\Run\T.xlsx". The path
                // therefore changes if the working directory changes.
                var filePath = Directory.GetCurrentDirectory() + $"\\{Template}";
                ExportUtils.DownloadTemplate(fileName, filePath);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void ModifyBill() {
            // Saving uses the current row's cells, so a row must be selected.
            if (Row==null)
            {
                MessageBox.Show(Language.Get("Lang.Tips.SelectedItemRequired"));
                return;
            }
            try
            {
                // Sends the row's values as currently edited in the grid, together with the viewed
                // bill's Id. This reuses the same update endpoint that the reconciliation import
                // calls per row.
                var param = new
                {
                    ID = Row["ID"],
                    BillId = Id,
                    WayBill = Row["WAYBILL_NUM"],
                    Amount = Row["AMOUNT"],
                    Memo1 = Row["MEMO1"],
                    Memo2 = Row["MEMO2"],
                    Memo = Row["MEMO"]
                };
                var str = JsonConvert.SerializeObject(param);
                var result = DataRequest.Post<int?>("/fm/clientBill/updateBillItem", str, 60000, true);
                // On success the grid reloads from the server; on a failed status or exception the
                // edited grid values stay in place and the failure reason is shown after a colon.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    Query();
                }
                else {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed")+":"+result.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.UpdateFailed")+":"+ex.Message);
                return;
            }
        }

        /// <summary>
        /// 账单校对
        /// </summary>
        public void CheckBill() {
            // Takes only rows flagged IsSelected. A null DataTable gives a null list and the
            // method does nothing.
            var list = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()));
            if (list != null && list.Count() > 0)
            {
                foreach (DataRow dr in list)
                {
                    var str = dr["WAYBILL_NUM"].ToString();
                    // GetParam reads the order's dimensions and pricing settings from the
                    // database, and /order/price recomputes that order's fees. Each selected row
                    // costs one database query and one request.
                    var JsonStr = JsonConvert.SerializeObject(GetParam(str));
                    var result = DataRequest.Post<Dictionary<string, object>>("/order/price", JsonStr, 60000, true);
                    if (result.Status == "success")
                    {
                        decimal? baseFee = Converter.Convert<decimal?>(result.Data["baseFee"]);
                        decimal? checkFee = Converter.Convert<decimal?>(result.Data["checkFee"]);
                        decimal? customsFee = Converter.Convert<decimal?>(result.Data["customsFee"]);
                        decimal? discount = Converter.Convert<decimal?>(result.Data["discount"]);
                        decimal? fuelFee = Converter.Convert<decimal?>(result.Data["fuelFee"]);
                        decimal? insuranceFee = Converter.Convert<decimal?>(result.Data["insuranceFee"]);
                        decimal? otherFee = Converter.Convert<decimal?>(result.Data["otherFee"]);
                        decimal? packFee = Converter.Convert<decimal?>(result.Data["packFee"]);
                        decimal? pickFee = Converter.Convert<decimal?>(result.Data["pickFee"]);
                        decimal? remoteFee = Converter.Convert<decimal?>(result.Data["remoteFee"]);
                        decimal? tariffFee = Converter.Convert<decimal?>(result.Data["tariffFee"]);
                        decimal? nonStandardFee = Converter.Convert<decimal?>(result.Data["nonStandardFee"]);
                        decimal? shipFee = Converter.Convert<decimal?>(result.Data["shipFee"]);
                        // Sums twelve fee components as nullable decimals, so a single null fee
                        // makes the whole total null. For example, base 30 plus fuel 5 with the
                        // other ten at 0 gives 35.
                        var totalAmount = baseFee + checkFee + customsFee + tariffFee + nonStandardFee + fuelFee + insuranceFee + otherFee + packFee + pickFee + remoteFee + shipFee;
                            // Compares against the order's stored TOTAL_AMOUNT. A total of 35
                            // against 36 sets 2 (mismatch) and 35 against 35 sets 1 (match). A
                            // null total against a non-null stored value also sets 2, and null
                            // against null counts as equal and sets 1.
                            if (totalAmount != Converter.Convert<decimal?>(dr["TOTAL_AMOUNT"]))
                            {
                                // The result is written only into the local row for display and is
                                // not sent to the server. A row whose price request fails keeps
                                // its previous CHECK_RESULT.
                                dr["CHECK_RESULT"] = 2;
                            }
                            else if (totalAmount == Converter.Convert<decimal?>(dr["TOTAL_AMOUNT"]))
                            {
                                dr["CHECK_RESULT"] = 1;
                            }
                            else
                            {
                                dr["CHECK_RESULT"] = 0;
                            }
                    }
                    else {
                    }
                }
            }
        }

        /// <summary>
        /// Builds the pricing request for one waybill. It shows a message and returns null when the
        /// waybill text is empty.
        /// </summary>
        public OrderUpdateParam GetParam(string waybillNum)
        {
            var param1 = new OrderUpdateParam();

            var orderInfo = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(waybillNum))
            {
                var orderPs = new List<object> { };
                // Joins the order to its express model and, through the service type, to the
                // service provider. This supplies the volumetric method, ratio and type plus the
                // provider id that pricing needs. The waybill is bound to the "?" placeholder
                // rather than written into the SQL.
                var sql = $@"
                                               select o.id,
                                                       o.waybill_num,
                                                       o.client_id,
                                                       o.express_model_code,
                                                       o.cargo_type,
                                                       o.length,
                                                       o.width,
                                                       o.height,
                                                       o.volume,
                                                       o.scale_weight,
                                                       o.volumetric_weight,
                                                       o.weight,
                                                       o.des,
                                                       ot.volumetric_method,
                                                       ot.volumetric_ratio,
                                                       ot.volumetric_type,
                                                       ot.code,
                                                       ot.service_provider_id
                                                  from t_order o
                                                  left join (select e.service_type_id,
                                                                    e.volumetric_method,
                                                                    e.volumetric_ratio,
                                                                    e.volumetric_type,
                                                                    e.code,
                                                                    st.service_provider_id
                                                               from t_express_model e
                                                               left join (select s.id service_provider_id, s.name service_provider_name, t.id service_type_id, t.name service_type_name
                                                               from t_service_provider s
                                                               left join t_service_type t
                                                                 on s.id = t.service_provider_id)st on
                                                              e.service_type_id = st.service_type_id) ot
                                                    on o.express_model_code = ot.code
                                                 where o.waybill_num = ? ";
                orderPs.Add(waybillNum);
                // The returned dictionary is read below by uppercase column names, one per
                // selected column, and each value is converted to the nullable type of its request
                // field.
                orderInfo = DataRequest.QueryDictionary(sql, orderPs.ToArray(), true);
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.ChooseExpressCode"));
                return null;
            }
            //orderParam
            param1.id = Converter.Convert<int?>(orderInfo["ID"]);
            // Field name mapping is not one to one. VOLUMETRIC_RATIO feeds volumetricWeightRatio,
            // VOLUMETRIC_TYPE feeds volumetricWeightType as a decimal, and VOLUMETRIC_METHOD feeds
            // volumetricWeightMode.
            param1.clientId = Converter.Convert<int?>(orderInfo["CLIENT_ID"]);
            param1.expressModelCode = Converter.Convert<string>(orderInfo["EXPRESS_MODEL_CODE"]);
            param1.cargoType = Converter.Convert<int?>(orderInfo["CARGO_TYPE"]);
            param1.serviceProviderId = Converter.Convert<int?>(orderInfo["SERVICE_PROVIDER_ID"]);
            param1.length = Converter.Convert<decimal?>(orderInfo["LENGTH"]);
            param1.width = Converter.Convert<decimal?>(orderInfo["WIDTH"]);
            param1.height = Converter.Convert<decimal?>(orderInfo["HEIGHT"]);
            param1.volume = Converter.Convert<decimal?>(orderInfo["VOLUME"]);
            param1.scaleWeight = Converter.Convert<decimal?>(orderInfo["SCALE_WEIGHT"]);
            param1.volumetricWeight = Converter.Convert<decimal?>(orderInfo["VOLUMETRIC_WEIGHT"]);
            param1.weight = Converter.Convert<decimal?>(orderInfo["WEIGHT"]);
            param1.volumetricWeightRatio = Converter.Convert<decimal?>(orderInfo["VOLUMETRIC_RATIO"]);
            param1.volumetricWeightType = Converter.Convert<decimal?>(orderInfo["VOLUMETRIC_TYPE"]);
            param1.volumetricWeightMode = Converter.Convert<int?>(orderInfo["VOLUMETRIC_METHOD"]);
            param1.des = Converter.Convert<string>(orderInfo["DES"]);
            return param1;
        }
    }
}
