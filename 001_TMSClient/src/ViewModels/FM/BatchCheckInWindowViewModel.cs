/*
 * Builds a table of waybill rows from a spreadsheet laid out like the downloadable template, lets
 * the user drop checked rows, and then checks each row in against its pre-recorded order on a
 * background worker. ImportDetail replaces DataTable with a fresh table whose columns come from a
 * select over dual, plus IsSelected and CHECK_RESULT, and appends the imported rows to it. Delete
 * and Save both work on that same table and do nothing while IsLoading is set. Save checks each
 * row locally, looks for an existing order through VerifyTheData, loads the pre-recorded order and
 * posts the row to the server. It then writes a message into RESULT and 0 or 1 into CHECK_RESULT
 * for that row.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;
using TMS.Client.Models;

namespace TMS.Client.ViewModels.FM
{
    internal class BatchCheckInWindowViewModel : NotificationObject
    {
        public DelegateCommand InitCommand { get; private set; }
        public DelegateCommand CalCommand { get; private set; }
        public DelegateCommand BatchNumClickCommand { get; private set; }
        public DelegateCommand DateClickCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// Save receives the Window as its command parameter so that it can set DialogResult on it.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand DownloadTmpltCommand { get; private set; }
        public DelegateCommand ImportDetailCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        private List<Destination> _destinationg;
        /// <summary>
        /// Filled once in the constructor from a new DynamicDataProvider.
        /// </summary>
        public List<Destination> Destination { get => _destinationg; set { _destinationg = value; RaisePropertyChanged("Destination"); } }
        private bool _isLoading;
        /// <summary>
        /// Set by Save before its worker starts and cleared in RunWorkerCompleted; while it is
        /// true, Delete and Save return at once.
        /// </summary>
        public bool IsLoading { get => _isLoading; set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }
        private DataTable _dataTable;
        /// <summary>
        /// Replaced by each import, so rows from an earlier import are lost. Holds WAYBILL_NUM,
        /// DES, TRANSFER_NUM, WEIGHT, LENGTH, WIDTH, HEIGHT, MEMO and RESULT, plus IsSelected and
        /// CHECK_RESULT.
        /// </summary>
        public DataTable DataTable { get => _dataTable; set { _dataTable = value; RaisePropertyChanged("DataTable"); } }
        private DataRowView row;
        public DataRowView Row { get => row; set { row = value; RaisePropertyChanged("Row"); } }
        private string _memo;
        public string Memo { get => _memo; set { _memo = value; RaisePropertyChanged("Memo"); } }

        public BatchCheckInWindowViewModel()
        {
            InitCommand = new DelegateCommand(Init);
            SaveCommand = new DelegateCommand<Window>(Save);
            DownloadTmpltCommand = new DelegateCommand(DownloadTmplt);
            ImportDetailCommand = new DelegateCommand(ImportDetail);
            DeleteCommand = new DelegateCommand(Delete);

            DynamicDataProvider dynamicDataProvider = new DynamicDataProvider();
            Destination = dynamicDataProvider.Destination;

        }

        private void Init()
        {
        }
        #region 批量入仓
        /// <summary>
        /// Removes every row whose IsSelected value prints as "True". A DBNull prints as an empty
        /// string, so such a row counts as unselected.
        /// </summary>
        private void Delete()
        {
            if (DataTable == null || IsLoading)
            {
                return;
            }
            List<DataRow> drs = new List<DataRow>();
            foreach (DataRow row in DataTable.Rows)
            {
                if (row["IsSelected"].ToString().Equals("True"))
                {
                    drs.Add(row);
                }
            }
            // Rows are gathered first and removed in a second pass because removing from Rows
            // while enumerating it throws InvalidOperationException.
            foreach (DataRow row in drs)
            {
                DataTable.Rows.Remove(row);
            }
        }

        private void ImportDetail()
        {
            // Creates the working table with the column layout from this query plus the IsSelected
            // and CHECK_RESULT columns; TRANSFER_NUM and RESULT are not filled by the import.
            DataTable = DataRequest.Query(@"select '' WAYBILL_NUM,''DES,''TRANSFER_NUM,''WEIGHT,''LENGTH,''WIDTH,''HEIGHT,'' MEMO,'' RESULT from dual "
                , new[] { DataColumnUtils.IsSelectedDefaultFalse, DataColumnUtils.CHECK_RESULT });
            // Maps each localized header caption to a column name. The keys must match the
            // captions DownloadTmplt writes, or a filled-in template will not map.
            Dictionary<String, String> Cons = new Dictionary<string, string>();
            Cons.Add(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM");
            Cons.Add(Language.Get("Lang.Des"), "DES");
            Cons.Add(Language.Get("Lang.Weight"), "WEIGHT");
            Cons.Add(Language.Get("Lang.Length"), "LENGTH");
            Cons.Add(Language.Get("Lang.Width"), "WIDTH");
            Cons.Add(Language.Get("Lang.Height"), "HEIGHT");
            Cons.Add(Language.Get("Lang.Memo"), "MEMO");
            DataTable dataTableimport = ExportUtils.ImportExcel(Cons);

            // Copies each imported row into the working table, converting the four measurements to
            // nullable doubles and the other fields to strings.
            foreach (DataRow row in dataTableimport.Rows)
            {
                DataRow dataRow = DataTable.NewRow();
                string waybillNumImport = Converter.Convert<string>(row["WAYBILL_NUM"]);
                dataRow["WAYBILL_NUM"] = waybillNumImport;
                dataRow["WEIGHT"] = Converter.Convert<double?>(row["WEIGHT"]);
                dataRow["DES"] = Converter.Convert<string>(row["DES"]);
                dataRow["LENGTH"] = Converter.Convert<double?>(row["LENGTH"]);
                dataRow["HEIGHT"] = Converter.Convert<double?>(row["HEIGHT"]);
                dataRow["MEMO"] = Converter.Convert<string>(row["MEMO"]);
                dataRow["WIDTH"] = Converter.Convert<double?>(row["WIDTH"]);
                DataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Writes an empty template whose header captions are the same localized strings used as
        /// keys in ImportDetail, in the same order. Adding a column means changing both lists
        /// together.
        /// </summary>
        private void DownloadTmplt()
        {
            List<ExcelGridTextColumn> ColumnDetail = new List<ExcelGridTextColumn>();
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WaybillNum"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Weight"), "WEIGHT"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Length"), "LENGTH"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Width"), "WIDTH"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Height"), "HEIGHT"));
            ColumnDetail.Add(new ExcelGridTextColumn(Language.Get("Lang.Memo"), "MEMO"));
            ExportUtils.DownloadTemplate(ColumnDetail, Language.Get("Lang.BatchCheckInTemplate"));
        }


        private void Save(Window win)
        {
            // Does nothing while a save is running, when nothing has been imported, or when the
            // table has no rows.
            if (IsLoading || DataTable == null || DataTable.Rows.Count.Equals(0))
            {
                return;
            }

            IsLoading = true;
            BackgroundWorker worker = new BackgroundWorker();
            // Handles the rows one after another. A failed check writes RESULT, sets CHECK_RESULT
            // to 0 and moves on to the next row. An exception thrown outside the inner try ends
            // the loop for the remaining rows, and RunWorkerCompleted still resets IsLoading.
            worker.DoWork += (sender, e) =>
            {
                foreach (DataRow row in DataTable.Rows)
                {
                    string waybillNum = Converter.Convert<string>(row["WAYBILL_NUM"]);
                    string des = Converter.Convert<string>(row["DES"]);
                    double? length = Converter.Convert<double?>(row["LENGTH"]);
                    double? width = Converter.Convert<double?>(row["WIDTH"]);
                    double? height = Converter.Convert<double?>(row["HEIGHT"]);
                    double? weight = Converter.Convert<double?>(row["WEIGHT"]);
                    string memo = Converter.Convert<string>(row["MEMO"]);

                    if (string.IsNullOrEmpty(waybillNum))
                    {
                        row["RESULT"] = "waybillNum is null";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }

                    // When this returns a non-empty string, that value replaces the typed waybill
                    // number for the duplicate check, the pre-order lookup and the post.
                    string returnNo = WaybillNumberRule.ReturnNo(waybillNum);
                    if (!string.IsNullOrEmpty(returnNo))
                    {
                        waybillNum = returnNo;
                    }

                    // Rejects a missing or non-positive weight. For example, 0 is rejected and
                    // 0.01 passes. The three dimensions are not checked here.
                    if (weight == null || weight <= 0)
                    {
                        row["RESULT"] = "Weight less than or equal to zero";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }
                    // An empty string means no existing order matched the number.
                    string waybillNumExist = VerifyTheData(waybillNum);
                    if (waybillNumExist != "")
                    {
                        row["RESULT"] = waybillNumExist;
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }

                    // Loads the pre-recorded order with its client, service type, express model
                    // and price data. The client join leaves out clients whose feature is test in
                    // any case, but being a left join it still returns the order, with empty
                    // client columns.
                    string orderPredSql = $@"
                    select t.id,
                           t.client_id,
                           t.express_model_code,
                           t3.volumetric_method,
                           t3.volumetric_ratio,
                           t3.volumetric_type,
                           t4.discount          as price_discount,
                           t4.customs_fee,
                           t4.fuel_fee,
                           t3.name              as express_model_name,
                           t3.volumetric_rule,
                           t3.volumetric_validated,
                           t1.name              as client_name,
                           t1.manager_name,
                           t.cargo_type,
                           t.service_type_id,
                           t2.name              as service_type_name,
                           t.weight,
                           t.des,
                           t.pieces,
                           t.waybill_num,
                           t.transfer_num,
                           t.refer_num,
                           t.source,
                           t.memo
                      from t_order_pre t
                      left join (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) t1
                        on t.client_id = t1.id
                      left join t_service_type t2
                        on t.service_type_id = t2.id
                      left join t_express_model t3
                        on t.express_model_code = t3.code
                      left join t_price t4 
                        on t3.price_list_id = t4.id
                     where 1 = 1
                        ";
                    string w1 = "";
                    // Doubles any single quote so the number stays inside the literal: AB'1
                    // becomes 'AB''1'.
                    w1 += $"  t.waybill_num = '{waybillNum.Replace("'", "''")}' ";

                    orderPredSql += $" and ({w1}) ";
                    var orderPre = DataRequest.QueryDictionary(orderPredSql);
                    // A null result means no pre-recorded order has this waybill number.
                    if (orderPre == null)
                    {
                        row["RESULT"] = "Order not pre-recorded (" + Speech.Setting.CheckIn.OrderRequired + ")";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }
                    // Orders with more than one piece are refused here. A null piece count
                    // compares as false and passes.
                    if (Converter.Convert<int?>(orderPre["PIECES"]) > 1)
                    {
                        row["RESULT"] = "Order has MultiplePieces(" + Language.Get("Lang.Validate.MultiplePieceTips") + ")";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }
                    if (Converter.Convert<string>(orderPre["EXPRESS_MODEL_CODE"]) == null)
                    {
                        row["RESULT"] = "Order does not select Express Channel (" + Language.Get("Lang.CheckExpressCode") + ")";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }
                    var expressModelCode = Converter.Convert<string>(orderPre["EXPRESS_MODEL_CODE"]);

                    // The property names of this anonymous object become the JSON keys sent to
                    // /order/addByPre, so renaming a local changes the payload.
                    var checkIn = new { waybillNum, des, length, width, height, weight, memo, expressModelCode };
                    try
                    {
                        var dataJson = JsonConvert.SerializeObject(checkIn);
                        var result = DataRequest.Post<ReturnData>("/order/addByPre", dataJson);
                        if (result != null)
                        {
                            if (result.Status == "success")
                            {
                                // Server codes: 1 and 100 are marked successful (CHECK_RESULT 1).
                                // A code of -1 is worded as success but gets CHECK_RESULT 0, and 2
                                // (intercepted) and 3 (fee exception) are failures.
                                if (Converter.Convert<int>(result.Data.Code).Equals(1))
                                {
                                    row["RESULT"] = "Success (" + Speech.Setting.CheckIn.SizeRequiredWarn + ")";
                                    row["CHECK_RESULT"] = 1;
                                    continue;
                                }

                                else if (Converter.Convert<int?>(result.Data.Code).Equals(100))
                                {
                                    row["RESULT"] = "Success (" + Speech.Setting.CheckIn.InputSuccess + ")";
                                    row["CHECK_RESULT"] = 1;
                                    continue;
                                }
                                else if (Converter.Convert<int?>(result.Data.Code).Equals(-1))
                                {
                                    row["RESULT"] = "Success (" + Speech.Setting.CheckIn.SizeRequired + ")";
                                    row["CHECK_RESULT"] = 0;
                                    continue;
                                }
                                else if (Converter.Convert<int?>(result.Data.Code).Equals(2))
                                {
                                    row["RESULT"] = "Order is intercepted (" + Speech.Setting.CheckIn.PassRequired + ")";
                                    row["CHECK_RESULT"] = 0;
                                    continue;
                                }
                                else if (Converter.Convert<int?>(result.Data.Code).Equals(3))
                                {
                                    row["RESULT"] = "Exception to order fee (" + Language.Get("Lang.Speech.CheckIn.AbnormalCost") + ")";
                                    row["CHECK_RESULT"] = 0;
                                    continue;
                                }

                            }
                            else
                            {
                                row["RESULT"] = "Order Failed to check in (server:" + result.Message + ")";
                                row["CHECK_RESULT"] = 0;
                                continue;
                            }
                            // Reached only when the status is success and the code matches none of
                            // the branches above, since every branch continues.
                            win.DialogResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers serialization and the post, recording the exception message
                        // against the row.
                        row["RESULT"] = "Exception(" + ex.Message + ")";
                        row["CHECK_RESULT"] = 0;
                        continue;
                    }

                }
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                IsLoading = false;
            };
            worker.RunWorkerAsync();

        }

        #region 创建订单验证
        /// <summary>
        /// Returns an empty string when no order has the number as its waybill or transfer number.
        /// Otherwise it returns the number, the localized ordered text and the order's creation
        /// time in yyyy-MM-dd HH:mm form.
        /// </summary>
        public string VerifyTheData(string WaybillNum)
        {
            var returnMessage = "";


            Dictionary<string, object> waybill = new Dictionary<string, object>();

            // The null-conditional keeps a null argument from throwing here; quotes are doubled as
            // in Save.
            string safeWaybillNum = WaybillNum?.Replace("'", "''");
            var existing = $@"select t.waybill_num,t.create_date from t_order t where t.waybill_num='{safeWaybillNum}' or t.transfer_num='{safeWaybillNum}'";
            waybill = DataRequest.QueryDictionary(existing, null, true);
            // Relies on QueryDictionary returning a dictionary that holds a WAYBILL_NUM entry,
            // with a null value when nothing matched.
            if (waybill["WAYBILL_NUM"] != null)
            {
                returnMessage = WaybillNum + Language.Get("Lang.Ordered") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(waybill["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }

            return returnMessage;
        }
        #endregion
        #endregion
    }
}
