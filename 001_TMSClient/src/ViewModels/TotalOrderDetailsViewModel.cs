/*
 * Loads the items of one main waybill into a DataTable that a grid binds to, and lets the user
 * delete, add, print or export those items. Each item is joined to its order, express model,
 * service type and per-order cargo summary. Query and Search run the same Oracle select through
 * DataRequest.Query, differ only in the filter appended after "where 1 = 1", and both store the
 * result in Data and DataSave. Delete and Print read the ticked rows of Data through its
 * IsSelected column and post JSON to server endpoints; Add opens a dialog and reloads on success,
 * and ExportDetail writes Data to Excel. MubId must be set before Query or Add for results to be
 * limited to one main waybill.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TMS.Client.Utils;
using TMS.Client.ViewModels.OM;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;
using System.Diagnostics;
using System.IO;
using Export;
using Spire.Pdf;
using System.Windows;
using TMS.Client.Model;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Every setter raises PropertyChanged with the property name as a literal string, so renaming
    /// a property also means editing that string, or bindings stop updating.
    /// </summary>
    public class TotalOrderDetailsViewModel : NotificationObject
    {
        private int? _mubId;
        private string _mwbNum;
        /// <summary>
        /// Holds the text "Visible" rather than a Visibility value, so a binding must accept the
        /// string form; it starts out visible.
        /// </summary>
        private string _deleteVisi = "Visible";

        /// <summary>
        /// Optional exact-match filter, read by Query and by Select to choose between a server
        /// round trip and the cached table.
        /// </summary>
        private string _waybillNumber;

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand AddCommand { get; private set; }    

        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand ExportDetailCommand { get; private set; }

        /// <summary>
        /// Set to Search in the constructor, so invoking this delegate runs the free-text search;
        /// assigning another delegate changes what its callers run.
        /// </summary>
        public Action<string> SearchAction { get; set; }
        

        // DataGrid当前选中行信息
        private DataRowView _row;

        public string DeleteVisi
        {
            get { return _deleteVisi; }
            set
            {
                _deleteVisi = value;
                this.RaisePropertyChanged("DeleteVisi");
            }
        }
        /// <summary>
        /// MwbId
        /// </summary>
        public int? MubId
        {
            get { return _mubId; }
            set
            {
                _mubId = value;
                this.RaisePropertyChanged("MubId");
            }
        }


        public string MwbNum
        {
            get { return _mwbNum; }
            set
            {
                _mwbNum = value;
                this.RaisePropertyChanged("MwbNum");
            }
        }

        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set
            {
                _waybillNumber = value;
                this.RaisePropertyChanged("WaybillNumber");
            }
        }

        /// <summary>
        /// The grid's current row. Print fills its request only when this is non-null, even though
        /// the labels printed come from the ticked rows, not from this row.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        private DataTable _data;
        /// <summary>
        /// Table the grid shows. Delete, Print and ExportDetail all read it, and Delete and Print
        /// expect it to hold an IsSelected column plus the upper-case column names returned by the
        /// query.
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }
        private DataTable _dataSave;
        /// <summary>
        /// After each query this holds the same DataTable reference as Data, not a copy, so edits
        /// to Data's rows show here too. Select falls back to it when the waybill filter is
        /// cleared.
        /// </summary>
        public DataTable DataSave
        {
            get { return _dataSave; }
            set
            {
                _dataSave = value;
                this.RaisePropertyChanged("DataSave");
            }
        }


        /// <summary>
        /// None of the commands is given a CanExecute delegate, so they stay enabled and each
        /// method checks its own input.
        /// </summary>
        public TotalOrderDetailsViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.AddCommand = new DelegateCommand(Add);
            this.DeleteCommand = new DelegateCommand(Delete);
            this.PrintCommand = new DelegateCommand(Print);
            this.ExportDetailCommand = new DelegateCommand(ExportDetail);

            this.SearchAction = Search;
        }

        /// <summary>
        /// Free-text search. A non-empty string is matched with LIKE against package, waybill or
        /// transfer number; an empty one reloads the current main waybill by id.
        /// </summary>
        public void Search(string str)
        {
            string k = "";
            if (!string.IsNullOrEmpty(str))
            {
                // Quotes are doubled so the text stays inside the SQL literal; for input O'K the
                // clause becomes like '%O''K%'. The three conditions follow "1 = 1 and" joined by
                // OR, so a row matching any one of the three columns is returned, whatever its
                // main waybill.
                k += string.Format(" and t.package_num like '%{0}%' or t.waybill_num like '%{0}%' or t.transfer_num like '%{0}%'", str.Replace("'", "''"));
            }
            else
            {
                // With MubId 12 this appends " and t.mwb_id =12"; a null MubId formats as an empty
                // string here.
                k += string.Format(" and t.mwb_id ={0}", MubId);
            }
            try
            {
                // This is the same statement Query builds; keep the two copies identical, because
                // the grid and the export depend on its column aliases. Each row of
                // t_main_waybill_item is left-joined to its order by waybill number, so an item
                // without a matching order still appears with empty order columns.
                string sql = string.Format(@"
                                                select t.id,
                                                        t.mwb_id,
                                                        t.package_num,
                                                        t.modify_user,
                                                        t.modify_date,
                                                        t.memo,
                                                        d.*
                                                    from t_main_waybill_item t
                                                    left join (select o.des,
                                                                        o.waybill_num,
                                                                        o.transfer_num,
                                                                        o.weight,
                                                                        e.name              express_name,
                                                                        st.name             service_type_name,
                                                                        o.receiver_name,
                                                                        o.receiver_addr,
                                                                        o.receiver_city,
                                                                        o.receiver_postcode,
                                                                        o.receiver_province,
                                                                        o.receiver_country,
                                                                        o.receiver_phone,
                                                                        o.receiver_sms,
                                                                        oc.goods_memo,
                                                                        oc.alias,
                                                                        oc.sku,
                                                                        oc.quantity,
                                                                        o.pieces,
                                                                        oc.                 unit_price,
                                                                        oc.declare_value
                                                                from t_order o
                                                                left join (select b.order_id,
                                                                                    wmsys.wm_concat(b.alias) alias,
                                                                                    wmsys.wm_concat(b.sku) sku,
                                                                                    wmsys.wm_concat(b.memo) goods_memo,
                                                                                    wmsys.wm_concat(b.quantity) quantity,
                                                                                    wmsys.wm_concat(b.declare_value) unit_price,
                                                                                    sum(b.quantity * b.declare_value) declare_value
                                                                            from t_order_cargo b
                                                                            group by b.order_id) oc
                                                                    on o.id = oc.order_id
                                                                left join t_express_model e
                                                                    on o.express_model_code = e.code
                                                                left join t_service_type st
                                                                    on st.id = o.Service_Type_Id

                                                                ) d
                                                        on t.waybill_num = d.waybill_num
                                                    where 1 = 1 {0}", k);
                // If the query throws, Data is not replaced, so the grid keeps showing the
                // previous result and only the message box reports the error.
                Data = DataRequest.Query(sql, TMS.Client.Utils.DataColumnUtils.IsSelectedDefaultFalse);
                DataSave = Data;
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Deletes the ticked items after an OK/Cancel confirmation and reloads through Query on
        /// success; with nothing ticked it only shows a prompt.
        /// </summary>
        public void Delete()
        {
            
            try
            {
                // bool.Parse accepts only "True" or "False" (in any case), so a DBNull cell, which
                // gives empty text, or a missing IsSelected column throws and is reported by the
                // outer catch.
                var selectList = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["WAYBILL_NUM"].ToString()).ToList();
                if (selectList.Count > 0)
                {
                    MessageBoxResult a = System.Windows.MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (a == MessageBoxResult.OK)
                    {
                        // Builds one single-key object per ticked row, keyed "id" and carrying the
                        // WAYBILL_NUM text; two ticked rows serialize as
                        // [{"id":"W1"},{"id":"W2"}].
                        List<Object> keyList = new List<object>();
                        foreach (var i in selectList)
                        {
                            var k = new Dictionary<string, string>();
                            k.Add("id", i.ToString());
                            keyList.Add(k);
                        }
                        try
                        {
                            string json = JsonConvert.SerializeObject(keyList);
                            // Only Status and Message of the response are read afterwards; the
                            // int? payload is not used here.
                            var result = DataRequest.Post<int?>(@"/mainwaybill/deleteItem", json, 60000, true);

                            // Status is compared with the exact text "success". Any other value,
                            // including the same word in a different case, is treated as a failure
                            // and its Message is shown.
                            if (result.Status == "success")
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // Reloads with Query, not Search, so after a delete the grid shows
                                // the MubId/WaybillNumber filter, even if the rows had come from a
                                // free-text search.
                                Query();
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                            }
                        }
                        catch (Exception e)
                        {
                            System.Windows.MessageBox.Show(e.Message);
                            return;
                        }
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
          
        }

        /// <summary>
        /// Reloads items filtered by MubId and, if set, by exact WaybillNumber. The two filters are
        /// ANDed, and with neither set every item row is returned.
        /// </summary>
        public void Query()
        {
            try
            {
                string k = "";
                if (MubId.HasValue)
                {
                    k += string.Format(" and t.mwb_id ={0}", MubId);
                }
                if (!string.IsNullOrEmpty(WaybillNumber))
                {
                    // Exact match with quotes doubled: MubId 12 and waybill AB'1 give " and
                    // t.mwb_id =12 and t.waybill_num ='AB''1'".
                    k += string.Format(" and t.waybill_num ='{0}'", WaybillNumber.Replace("'", "''"));
                }
                // The cargo subquery collapses each order's t_order_cargo lines into one row.
                // wm_concat joins alias, sku, memo, quantity and per-unit declared value into
                // comma-separated text in no fixed order, while declare_value is the numeric
                // total. Two lines of 2 at 5 and 3 at 4 give quantity "2,3", unit_price "5,4" and
                // declare_value 2*5+3*4 = 22.
                string sql = string.Format(@"
                                                select t.id,
                                                        t.mwb_id,
                                                        t.package_num,
                                                        t.modify_user,
                                                        t.modify_date,
                                                        t.memo,
                                                        d.*
                                                    from t_main_waybill_item t
                                                    left join (select o.des,
                                                                        o.waybill_num,
                                                                        o.transfer_num,
                                                                        o.weight,
                                                                        e.name              express_name,
                                                                        st.name             service_type_name,
                                                                        o.receiver_name,
                                                                        o.receiver_addr,
                                                                        o.receiver_city,
                                                                        o.receiver_postcode,
                                                                        o.receiver_province,
                                                                        o.receiver_country,
                                                                        o.receiver_phone,
                                                                        o.receiver_sms,
                                                                        oc.goods_memo,
                                                                        oc.alias,
                                                                        oc.sku,
                                                                        oc.quantity,
                                                                        o.pieces,
                                                                        oc.                 unit_price,
                                                                        oc.declare_value
                                                                from t_order o
                                                                left join (select b.order_id,
                                                                                    wmsys.wm_concat(b.alias) alias,
                                                                                    wmsys.wm_concat(b.sku) sku,
                                                                                    wmsys.wm_concat(b.memo) goods_memo,
                                                                                    wmsys.wm_concat(b.quantity) quantity,
                                                                                    wmsys.wm_concat(b.declare_value) unit_price,
                                                                                    sum(b.quantity * b.declare_value) declare_value
                                                                            from t_order_cargo b
                                                                            group by b.order_id) oc
                                                                    on o.id = oc.order_id
                                                                left join t_express_model e
                                                                    on o.express_model_code = e.code
                                                                left join t_service_type st
                                                                    on st.id = o.Service_Type_Id

                                                                ) d
                                                        on t.waybill_num = d.waybill_num
                                                    where 1 = 1 {0}", k);
                // Oracle returns unquoted aliases in upper case, which is why Delete, Print and
                // ExportDetail look up names such as WAYBILL_NUM and PACKAGE_NUM.
                Data = DataRequest.Query(sql,TMS.Client.Utils.DataColumnUtils.IsSelectedDefaultFalse);
                DataSave = Data;

            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Opens the add-item dialog preset with this main waybill's id and number. The grid is
        /// reloaded only when ShowDialog returns true, so a cancelled or closed dialog (false or
        /// null) leaves Data as it was.
        /// </summary>
        public void Add()
        {
            // The dialog's DataContext must be an OrderCheckOutAddItemViewModel; otherwise the
            // as-casts yield null and the assignments throw outside any try.
            OrderCheckOutAddItemWindow addWindow = new OrderCheckOutAddItemWindow();
            (addWindow.DataContext as OrderCheckOutAddItemViewModel).Id = MubId;
            (addWindow.DataContext as OrderCheckOutAddItemViewModel).MwbNum = MwbNum;
            var flag = addWindow.ShowDialog();
            if (flag == true)
            {
                Query();
            }
        }


        /// <summary>
        /// With a waybill filter this queries the server. Without one it reassigns the cached
        /// DataSave, which raises PropertyChanged for Data and rebinds the grid with no round trip.
        /// </summary>
        public void Select()
        {
            if (!string.IsNullOrEmpty(WaybillNumber))
            {
                Query();
            }
            else
            {
                Data = DataSave;
            }
        }
        /// <summary>
        /// Prints bag labels for the ticked rows' package numbers. The user picks paper size, order
        /// source and label template in PrintWindow, and the server returns a PDF as Base64. The
        /// file is saved under the working directory and opened in the default viewer.
        /// </summary>
        private void Print()
        {
           
            try
            {
                // Same IsSelected parsing rule as Delete, but here the PACKAGE_NUM text is
                // collected, so two ticked items in one bag yield the same number twice.
                var selectList = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()))
                                      .Select(i => i["PACKAGE_NUM"].ToString()).ToList();

                // The array is sized before the empty check, and the loop copies selectList into
                // it one-for-one.
                string[] str = new string[selectList.Count];
                if (selectList == null || selectList.Count == 0)
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.BagNumber"));
                    return;
                }
                if (selectList.Count > 0)
                {
                    for (int i = 0; i < selectList.Count; i++)
                    {
                        str[i] = selectList[i].ToString();
                    }
                }

                Dictionary<string, object> map;
                map = new Dictionary<string, object>();
                // The window's DataContext must be a PrintViewModel. Type "MAIN_ORDER" and both
                // visibility flags are set before ShowDialog so the dialog opens with paper size
                // and template choices shown.
                PrintWindow window = new PrintWindow();
                (window.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (window.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (window.DataContext as PrintViewModel).Type = "MAIN_ORDER";
                // Any result other than true, such as cancel or close, ends Print without sending
                // a request.
                var result = window.ShowDialog();
                if (result == true)
                {
                    string paperSize = (window.DataContext as PrintViewModel).PaperSize;
                    string orderSource = (window.DataContext as PrintViewModel).OrderSource;
                    string labelName = (window.DataContext as PrintViewModel).LableName;

                    #region MyRegion

                    // The map is filled only when a grid row is current; with Row null, an empty
                    // JSON object "{}" is posted. Packages P1 and P2 become waybillNum "P1,P2",
                    // sent with type PDF and a null count.
                    if ((Row as DataRowView) != null)
                    {
                        var waybillNums = string.Join(",", str);
                        map.Add("waybillNum", waybillNums);
                        map.Add("size", paperSize);
                        map.Add("type", "PDF");
                        map.Add("source", orderSource);
                        map.Add("labelName", labelName);
                        map.Add("count", null);
                    }
                    #endregion
                    string json = JsonConvert.SerializeObject(map);
                    var r = DataRequest.Post<string>(@"/label/bag", json, 60000, true);
                    // An empty Data also counts as failure, so the failure branch shows the server
                    // Message, which may be blank in that case.
                    if (r.Status == "success" && !string.IsNullOrEmpty(r.Data))
                    {

                        string environmentRoute = Environment.CurrentDirectory;
                        string downloadPath = environmentRoute + @"\DownloadTemplate";
                        // The file name carries a timestamp to the second and sits under
                        // DownloadTemplate in the current directory. Two prints in the same second
                        // produce the same path, and the later one overwrites the earlier.
                        string path = downloadPath + @"\装袋标签-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                        // Spaces are turned back into '+' before decoding.
                        // Convert.FromBase64String skips whitespace, so a '+' that arrived as a
                        // space would otherwise be dropped and the decoded bytes would be wrong.
                        r.Data = r.Data.Replace(' ', '+');
                        // The MemoryStream only wraps the decoded array; ToArray copies it into
                        // bytes, which are written out in one call.
                        MemoryStream stream = new MemoryStream(Convert.FromBase64String(r.Data));
                        Byte[] bytes = stream.ToArray();
                        //数据流转入文件
                        try
                        {
                            //新建文件夹存放打印文件
                            bool isExists = System.IO.Directory.Exists(downloadPath);
                            if (!isExists)//判断是否存在
                            {
                                System.IO.Directory.CreateDirectory(downloadPath);//不存在就创建该文件夹
                            }
                            // File.Create makes an empty file, which is closed at once. The
                            // FileStream below opens the same path with FileMode.Create, truncates
                            // it and writes all the bytes.
                            FileStream fsNew = File.Create(path);
                            //流的操作完成后在释放流的占用
                            fsNew.Close();
                            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(bytes, 0, bytes.Length);
                                fs.Flush();
                                fs.Close();
                            }

                            //加载PDF文件
                            PdfDocument doc = new PdfDocument();
                            // Loading with Spire.Pdf before opening means a file it cannot parse
                            // throws into the catch, and the viewer is not started; the loaded
                            // document is not used further.
                            doc.LoadFromFile(path);
                            //调用系统默认的应用打开PDF文件
                            Process pro = new Process();
                            // UseShellExecute lets the operating system open the .pdf with its
                            // associated application instead of running it as a program.
                            pro.StartInfo.UseShellExecute = true;
                            pro.StartInfo.FileName = path;

                            pro.Start();
                        }
                        catch (Exception e)
                        {
                            System.Windows.MessageBox.Show(e.Message);
                        }

                    }
                    else
                    {
                        // The localized failure text and the server Message are joined without a
                        // separator.
                        System.Windows.MessageBox.Show(Language.Get("Lang.PrintFail") + r.Message);
                    }
                }
            }
            catch (Exception pe)
            {
                System.Windows.MessageBox.Show(pe.Message);
            }
        }
        /// <summary>
        /// Exports the current Data to Excel with a fixed list of localized headers mapped to query
        /// column names. A null table, or one with no columns, shows a prompt instead.
        /// </summary>
        private void ExportDetail()
        {
           
            try
            {
                // A table that has columns but zero rows passes this check and is still exported.
                if ((this.Data == null) || (this.Data.Columns.Count == 0))
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }
                // Each entry pairs a localized header with an upper-case column name from the
                // query; renaming an alias in either SQL statement means changing the matching
                // name here too.
                List<ExcelGridTextColumn> custumColumn = new List<ExcelGridTextColumn>();
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.BagNumber"), "PACKAGE_NUM"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESS_NAME"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceType"), "SERVICE_TYPE_NAME"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));

                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.SKU"), "SKU"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.CargoAlias"), "ALIAS"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.CargoMemo"), "GOODS_MEMO"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.CargoQuantity"), "QUANTITY"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.Weight"), "WEIGHT"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.NumberOfPieces"), "PIECES"));
                // UNIT_PRICE and QUANTITY hold the comma-joined per-line text from the query,
                // while DECLARE_VALUE is the numeric total per order.
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.CargoUnitPrice"), "UNIT_PRICE"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.DeclaredValue"), "DECLARE_VALUE"));


                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.Recipient"), "RECEIVER_NAME"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientAddress"), "RECEIVER_ADDR"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientSms"), "RECEIVER_SMS"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientPhone"), "RECEIVER_PHONE"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientCountry"), "RECEIVER_COUNTRY"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientProvince"), "RECEIVER_PROVINCE"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientCity"), "RECEIVER_CITY"));
                custumColumn.Add(new ExcelGridTextColumn(Language.Get("Lang.RecipientPostcode"), "RECEIVER_POSTCODE"));
                // The catch around this block is empty, so any export error, including one thrown
                // inside ExportUtils, is discarded and the user sees no message.
                ExportUtils.ToExcel(this.Data, custumColumn, Language.Get("Lang.MainWayBillDetails"));
            }
            catch
            {
            }
        }

 
    }
}
