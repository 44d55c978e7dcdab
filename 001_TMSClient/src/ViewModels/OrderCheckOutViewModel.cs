/*
 * Runs a check-out scanning screen that attaches scanned waybills to a chosen main waybill under a
 * current bag number. Scanned rows are kept in the bound Data table, with running piece, weight
 * and waybill totals for the current bag and for all rows. SelectMainNumber sets Id and MwbNum
 * first. While IsChecked is on, Query wants a bag number, matched by regex rules or a bag list
 * from the saved settings, before it accepts waybills. It looks each waybill up in t_order, posts
 * it to /mainwaybill/addItem and branches on the returned integer code. Import repeats that per
 * spreadsheet row on a background worker, while Save, Delete, Complete and Clear push or reset the
 * main waybill state.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TMS.Client.Utils;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Each property below that has a backing field raises PropertyChanged with its own name as a
    /// string literal, so renaming a property means renaming that literal too; VolumetricMethod and
    /// VolumetricRate are auto-properties and raise nothing.
    /// </summary>
    public class OrderCheckOutViewModel: Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region 属性命令

        /// <summary>
        /// Import sets this true when its worker starts reading the spreadsheet and false in the
        /// worker's completion handler.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value;RaisePropertyChanged("IsLoading"); }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// 完成出港
        /// </summary>
        public DelegateCommand CompleteCommand { get; private set; }

        /// <summary>
        /// 清空
        /// </summary>
        public DelegateCommand ClearCommand { get; private set; }

        /// <summary>
        /// 打印发票
        /// </summary>
        public DelegateCommand PrintBagCommand { get; private set; }

        /// <summary>
        /// 选择主单号命令
        /// </summary>
        public DelegateCommand SelectMainNumberCommand { get; private set; }

        /// <summary>
        /// 扫描单号命令
        /// </summary>
        public DelegateCommand ScanWayBillNumberCommand { get; private set; }

        /// <summary>
        /// 执行导出
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }
        /// <summary>
        /// 执行导入
        /// </summary>
        public DelegateCommand ImportCommand { get; private set; }

        /// <summary>
        /// 下载模板
        /// </summary>
        public DelegateCommand DownloadTemplateCommand { get; private set; }

        /// <summary>
        /// 电子秤设置
        /// </summary>
        public DelegateCommand SettingCommand { get; private set; }

        private bool _playVoice = false;
        public bool PlayVoice
        {
            get
            {
                return _playVoice;
            }
            set
            {
                _playVoice = value;
                RaisePropertyChanged("PlayVoice");
            }

        }

        /// <summary>
        /// 客户端设置
        /// </summary>
        private Models.Settings.OrderInputPreSettingModel SettingValue
        {
            get
            {
                // Nothing is cached: every access calls SerializeUtils.Get, so Query and Import
                // see the settings as they stand at that moment, including changes saved through
                // the settings window opened by Setting.
                return SerializeUtils.Get<Models.Settings.OrderInputPreSettingModel>();
            }
        }
        

        /// <summary>
        /// The grid's row store. It is built with ten columns in the constructor and replaced by a
        /// fresh copy (DefaultView.ToTable) after scans and imports, so the Data change
        /// notification makes the grid rebind.
        /// </summary>
        private DataTable _data = null;
        public DataTable Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// 扫描单号文本
        /// </summary>
        private string _scanNumberText = Utils.Language.Get("Lang.WaybillNumber");
        public string ScanNumberText
        {
            get
            {
                return _scanNumberText;
            }
            set
            {
                _scanNumberText = value;
                RaisePropertyChanged("ScanNumberText");
            }
        }

        /// <summary>
        /// 当前DataGrid选中行
        /// </summary>
        DataRowView _row;
        /// <summary>
        /// Delete only checks that this is non-null as a guard; the rows it actually removes are
        /// the ones whose IsSelected column is true, not this row.
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// The getter has a side effect: each read sets Visi to "Collapsed" when false and
        /// "Visible" when true, so Visi follows this flag only once something reads it (a binding
        /// after the setter's notification, or Query and Import checking it).
        /// </summary>
        bool _isChecked = true;
        public bool IsChecked
        {
            get {
                if (!_isChecked)
                {
                    Visi = "Collapsed";
                }
                else
                {
                    Visi = "Visible";
                }
                return _isChecked; }
            set
            {
                _isChecked = value;

                RaisePropertyChanged("IsChecked");
                
            }
        }
        /// <summary>
        /// Holds a visibility name string that only the IsChecked getter writes.
        /// </summary>
        string _visi;
        public string Visi
        {
            get { return _visi; }
            set { _visi = value; RaisePropertyChanged("Visi"); }
        }
        bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; RaisePropertyChanged("IsEnabled"); }
        }

        int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; RaisePropertyChanged("SelectedIndex"); }
        }

        /// <summary>
        /// 主单号ID
        /// </summary>
        int? _id;
        /// <summary>
        /// Main waybill id chosen in SelectMainNumber and sent as mwbId by Query, Import, Save and
        /// Complete; Clear resets it to null.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value;RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 单号
        /// </summary>
        string _waybillNum;
        /// <summary>
        /// Raw scan input; Query may rewrite it via WaybillNumberRule and resets it to "" after
        /// most outcomes so the next scan starts empty.
        /// </summary>
        public string WaybillNum
        {
            get { return _waybillNum; }
            set { _waybillNum = value; RaisePropertyChanged("WaybillNum"); }
        }

        /// <summary>
        /// 重量
        /// </summary>
        decimal? _weight;
        public decimal? Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }
        /// <summary>
        /// 备注
        /// </summary>
        string _memo;
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }

        /// <summary>
        /// 消息
        /// </summary>
        string _message;
        /// <summary>
        /// Text shown for the last scan, usually also passed to Speech.SpeakAsync; for rejecting
        /// result codes it only changes when IsReadOutVoice is on, so otherwise the previous text
        /// stays on screen.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; RaisePropertyChanged("Message"); }
        }

        /// <summary>
        /// 成功?
        /// </summary>
        bool? _isSuccess;
        /// <summary>
        /// Starts null; Query sets true or false per scan, and for most rejecting server codes only
        /// when IsReadOutVoice is set.
        /// </summary>
        public bool? IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; RaisePropertyChanged("IsSuccess"); }
        }

        string _mwbNum;
        /// <summary>
        /// Selected main waybill number; empty means none, and Query, Save, Complete and Export
        /// stop with ChooseMwbNum in that case (Import checks it only when IsChecked is off).
        /// </summary>
        public string MwbNum
        {
            get { return _mwbNum; }
            set { _mwbNum = value; RaisePropertyChanged("MwbNum"); }
        }

        /// <summary>
        /// Last bag number Query accepted. A different new bag resets WeightLimit, and while it is
        /// blank in bag mode a non-bag scan is answered with ScanPackage instead of being looked
        /// up.
        /// </summary>
        string _savePackageNum;
        /// <summary>
        /// SavePackageNum
        /// </summary>
        public string SavePackageNum
        {
            get { return _savePackageNum; }
            set { _savePackageNum = value; RaisePropertyChanged("SavePackageNum"); }
        }

        /// <summary>
        /// Current bag number; it is stamped on every new row, sent as waybillNum to addItem, and
        /// used as the filter for the Package* totals.
        /// </summary>
        string _packageNum;
        public string PackageNum
        {
            get { return _packageNum; }
            set { _packageNum = value; RaisePropertyChanged("PackageNum"); }
        }

        public int? VolumetricMethod { get; set; }

        public decimal? VolumetricRate { get; set; }

        /// <summary>
        /// Upper bound for the current bag's weight; 0 turns the check off. Query rejects a waybill
        /// when PackageWeight plus its scale weight exceeds it, e.g. limit 20, bag 18.5, scale 2.0
        /// gives 20.5 &gt; 20, so Overweight. Query switching to a different bag and Clear both
        /// reset it to 0.
        /// </summary>
        decimal _weightLimit = 0;
        public decimal WeightLimit
        {
            get { return _weightLimit; }
            set { _weightLimit = value; RaisePropertyChanged("WeightLimit"); }
        }

        /// <summary>
        /// Sum of the Weight column over rows whose PackageNum equals PackageNum, recomputed after
        /// Query adds, Delete and Import complete.
        /// </summary>
        decimal _packageWeight = 0;
        public decimal PackageWeight
        {
            get { return _packageWeight; }
            set { _packageWeight = value; RaisePropertyChanged("PackageWeight"); }
        }

        /// <summary>
        /// Number of rows in the current bag, i.e. a row count, not a sum of the Pieces column.
        /// </summary>
        int _packagePieces = 0;
        public int PackagePieces
        {
            get { return _packagePieces; }
            set { _packagePieces = value; RaisePropertyChanged("PackagePieces"); }
        }

        /// <summary>
        /// Number of distinct (WaybillNum, PackageNum, Weight) combinations in the current bag, so
        /// duplicate rows for the same waybill and weight count once.
        /// </summary>
        int _packageWaybillNum = 0;
        public int PackageWaybillNum
        {
            get { return _packageWaybillNum; }
            set { _packageWaybillNum = value; RaisePropertyChanged("PackageWaybillNum"); }
        }

        /// <summary>
        /// Same three figures as the Package* properties but over every row regardless of bag.
        /// </summary>
        decimal _totalWeight = 0;
        public decimal TotalWeight
        {
            get { return _totalWeight; }
            set { _totalWeight = value; RaisePropertyChanged("TotalWeight"); }
        }

        int _totalPieces = 0;
        public int TotalPieces
        {
            get { return _totalPieces; }
            set { _totalPieces = value; RaisePropertyChanged("TotalPieces"); }
        }

        int _totalWaybillNum = 0;
        public int TotalWaybillNum
        {
            get { return _totalWaybillNum; }
            set { _totalWaybillNum = value; RaisePropertyChanged("TotalWaybillNum"); }
        }

        /// <summary>
        /// Set true to ask the view to focus the bag input; Import sets it when a precondition
        /// fails.
        /// </summary>
        bool _isPackageFocus = false;
        public bool IsPackageFocus
        {
            get { return _isPackageFocus; }
            set { _isPackageFocus = value; RaisePropertyChanged("IsPackageFocus"); }
        }

        /// <summary>
        /// Set true after a scan outcome so the view can put focus back on the waybill input.
        /// </summary>
        bool _isWaybillnumberFocus = false;
        public bool IsWaybillnumberFocus
        {
            get { return _isWaybillnumberFocus; }
            set { _isWaybillnumberFocus = value; RaisePropertyChanged("IsWaybillnumberFocus"); }
        }

        #endregion

        /// <summary>
        /// Used only to log the message for result code 1 in Query.
        /// </summary>
        private NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderCheckOutViewModel()
        {
            // The column set fixes the row schema everything else relies on: IsSelected drives
            // Delete, MultiplePieces holds 1 for single-piece orders, 2 for multi-piece orders and
            // 3 for rows re-marked after result code 5, and PackageNum and Weight feed the totals.
            if (Data == null)
            {
                Data = new System.Data.DataTable();
                Data.Columns.Add("IsSelected", typeof(bool));              
                Data.Columns.Add("MultiplePieces", typeof(int));
                Data.Columns.Add("Idx", typeof(int));
                Data.Columns.Add("ID", typeof(int));
                Data.Columns.Add("OperatingTime", typeof(DateTime));
                Data.Columns.Add("WaybillNum", typeof(string));
                Data.Columns.Add("TransferNum", typeof(string));
                Data.Columns.Add("PackageNum", typeof(string));
                Data.Columns.Add("Pieces", typeof(int));
                Data.Columns.Add("Weight", typeof(decimal));
            }
            // Each command wraps a method with no CanExecute predicate, so CanExecute returns true
            // and each method does its own precondition checks.
            SelectMainNumberCommand = new DelegateCommand(SelectMainNumber);
            // The one scan command serves both bag numbers and waybill numbers; Query decides
            // which it is.
            ScanWayBillNumberCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);            
            CompleteCommand = new DelegateCommand(Complete);            
            SaveCommand = new DelegateCommand(Save);
            ExportCommand = new DelegateCommand(Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            ClearCommand = new DelegateCommand(Clear);
            PrintBagCommand = new DelegateCommand(PrintBag);
            SettingCommand = new DelegateCommand(Setting);            
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        private void PrintBag()
        {
            // Opens the PrintBag dialog set up for INVOICE; on OK it posts the chosen numbers and
            // paper options to /label/invoice, writes the Base64 PDF it gets back into a
            // DownloadTemplate folder under the current directory, and opens that file.
            try
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                // The dialog's view model is configured before ShowDialog so the template section
                // is visible and the type is INVOICE when the window appears.
                PrintBag w = new PrintBag();               
                ((PrintBagViewModel)w.DataContext).PrintTempleteVisi = "Visible";
                ((PrintBagViewModel)w.DataContext).Type = "INVOICE";
                if (w.ShowDialog() == true)
                {

                    string size = ((PrintBagViewModel)w.DataContext).PaperSize;
                    string source = ((PrintBagViewModel)w.DataContext).OrderSource;
                    string lableName = ((PrintBagViewModel)w.DataContext).LableName;
                    // BagNums from the dialog is sent as waybillNum and also becomes part of the
                    // output file name.
                    string waybillNum = ((PrintBagViewModel)w.DataContext).BagNums;
                    data.Add("waybillNum", waybillNum);
                    data.Add("size", size);
                    data.Add("type", "PDF");
                    data.Add("source", source);
                    data.Add("labelName", lableName);
                    string jsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(data);
                    Result<string> result = DataRequest.Post<string>("/label/invoice", jsonValue, 60000);
                    // Only a success status with non-empty Data is treated as a PDF; anything else
                    // shows PrintFail followed by the server message.
                    if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
                    {
                        string appPath = System.Environment.CurrentDirectory;
                        string folder = appPath + "\\DownloadTemplate";
                        // Example: BagNums "B1" printed at 14:05:09 gives the DownloadTemplate
                        // folder, the fixed prefix, "B1", the yyyyMMddHHmmss timestamp and ".pdf",
                        // so repeated prints of the same bag get distinct files.
                        string path = folder + "\\发票-" + waybillNum + DateTime.Now.ToString("yyyyMMddHHmmss")  + ".pdf";
                        // Turns spaces back into '+', which Base64 needs; Convert.FromBase64String
                        // skips whitespace, so leaving them in would shift the decoded bytes or
                        // throw a FormatException.
                        result.Data = result.Data.Replace(' ','+');
                        MemoryStream ms = new MemoryStream(Convert.FromBase64String(result.Data));
                        byte[] bytes = ms.ToArray();
                        // Failures creating the folder, writing, loading or opening the file are
                        // shown here and do not reach the outer handler.
                        try
                        {
                            bool isExists = Directory.Exists(folder);
                            if (!isExists)
                            {
                                Directory.CreateDirectory(folder);
                            }
                            FileStream fs = File.Create(path);
                            fs.Close();
                            using (FileStream fs2 = new FileStream(path, FileMode.Create, FileAccess.Write))
                            {
                                fs2.Write(bytes, 0, bytes.Length);
                                fs2.Flush();
                                fs2.Close();
                            }

                            // Loading the saved file with Spire.Pdf throws on content it cannot
                            // parse, which lands in the inner catch before Process.Start runs.
                            Spire.Pdf.PdfDocument doc = new Spire.Pdf.PdfDocument();
                            doc.LoadFromFile(path);

                            // Starting a process on a .pdf path hands it to the program the shell
                            // associates with that extension.
                            System.Diagnostics.Process.Start(path);
                        }
                        catch (Exception ex1)
                        {
                            MessageBox.Show(ex1.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.PrintFail") + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches dialog, request and Base64 decoding errors, which happen before the
                // inner try.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns a message naming the waybill when t_main_waybill_item already holds that number,
        /// or "" when it does not; Save stops at the first non-empty result. Single quotes are
        /// doubled before the number goes into the SQL literal, and a null argument leaves the
        /// literal empty.
        /// </summary>
        public string VerifyTheDataWaybillNum(string WaybillNum)
        {
            string result = "";
            Dictionary<string, object> dt = new Dictionary<string, object>();
            string sql = string.Format(" select t.waybill_num from t_main_waybill_item t where t.waybill_num='{0}'", WaybillNum?.Replace("'", "''"));

            dt = DataRequest.QueryDictionary(sql, null);
            // Results come back keyed by upper-case column names, so WAYBILL_NUM here matches
            // waybill_num in the query.
            if (dt != null && dt["WAYBILL_NUM"] != null)
            {
                result = WaybillNum + Language.Get("Lang.OrderCheckOut");
            }           
            return result;
        }
        /// <summary>
        /// 按钮-单号扫描
        /// </summary>
        public void Query()
        {
            // Reused further down to hold the t_order lookup result.
            Dictionary<string, object> row = new Dictionary<string, object>();      
            // Guards run in order: no main waybill clears the input and asks for one; an empty
            // scan asks for a barcode; both stop before any lookup.
            if (String.IsNullOrEmpty(MwbNum))
            {
                WaybillNum = "";
                IsSuccess = false;
                Message = Language.Get("Lang.ChooseMwbNum");
                Speech.SpeakAsync(Message);
                return;
            }
            if (string.IsNullOrEmpty(WaybillNum))
            {
                IsSuccess = false;
                Message = Language.Get("Lang.PleaseScanningBarcode");               
                Speech.SpeakAsync(Message);
                return;
            }
           
            // In bag mode the scan is first tried as a bag number, and only a scan that is not a
            // bag falls through to the waybill lookup, and then only if a bag has already been
            // accepted.
            if (IsChecked)
            {
               
                try {
                    // With neither bag rules nor a bag list configured, bag mode rejects every
                    // scan.
                    if (SettingValue.BagNumData==null && SettingValue.BagRuleData == null) {
                       
                            Speech.SpeakAsync(Language.Get("Lang.BagDoesNotExist"));                         
                            WaybillNum = "";                        
                            return;
                    }
                    // Each non-blank BagRule is a regex tested against the trimmed scan; IsMatch
                    // succeeds on a match anywhere unless the pattern is anchored, and the first
                    // rule that matches makes the scan the new bag number.
                    if (SettingValue.BagRuleData != null)
                    foreach (DataRow dr in SettingValue.BagRuleData.Rows)
                    {
                        string BagRule = Converter.Convert<string>(dr["BagRule"]);
                        if (!String.IsNullOrWhiteSpace(BagRule))
                        {
                            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(BagRule);
                            if (re.IsMatch(WaybillNum.ToString().Trim()))
                            {
                                // A new bag is refused while any row still has MultiplePieces 2;
                                // rows re-marked 3 by result code 5 and single-piece rows do not
                                // block it.
                                var DeduplicationlList = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString()) == 2).Select(i => i["WaybillNum"].ToString()).ToList();
                                if (DeduplicationlList.Count > 0)
                                {
                                    Message = Language.Get("Lang.PleaseCheck");
                                    IsSuccess = false;
                                    Speech.SpeakAsync(Message);
                                    WaybillNum = "";
                                    return;
                                }
                                PackageNum = WaybillNum;
                                // Only a change to a different bag clears WeightLimit; rescanning
                                // the same bag keeps the limit in force.
                                if (!string.IsNullOrWhiteSpace(SavePackageNum) && SavePackageNum != PackageNum)
                                {
                                    WeightLimit = 0;
                                }
                                SavePackageNum = WaybillNum;
                                Message = Language.Get("Lang.ScanSuccess");
                                IsSuccess = true;
                                Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                                WaybillNum = "";
                                return;
                            }
                                    
                        }
                    }
                  
                    // Second way to recognise a bag: an exact match of the trimmed scan against
                    // BagNum in the configured list, limited to entries whose BagType is "Out";
                    // acceptance then follows the same steps as the regex path.
                    var dataList = SettingValue.BagNumData == null ? new List<DataRow>() : SettingValue.BagNumData.AsEnumerable().Where(i => i["BagNum"].ToString() == WaybillNum.ToString().Trim() && i["BagType"].ToString() == "Out").ToList();
                    if (dataList.Count > 0)
                    {
                        var DeduplicationlList = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString())==2).Select(i => i["WaybillNum"].ToString()).ToList();
                        if (DeduplicationlList.Count > 0)
                        {
                            Message = Language.Get("Lang.PleaseCheck");
                            IsSuccess = false;
                            Speech.SpeakAsync(Message);
                            WaybillNum = "";
                            return;
                        }
                        PackageNum = WaybillNum;
                        if (!string.IsNullOrWhiteSpace(SavePackageNum) && SavePackageNum != PackageNum)
                        {
                            WeightLimit = 0;
                        }
                        SavePackageNum = WaybillNum;
                        Message = Language.Get("Lang.ScanSuccess");
                        IsSuccess = true;
                        Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                        WaybillNum = "";
                        return;
                    }
                    else
                    {
                        // Neither a rule nor the list matched and no bag has been accepted yet, so
                        // the scan is treated as a prompt (IsSuccess true) to scan a bag first,
                        // not looked up.
                        if (String.IsNullOrWhiteSpace(SavePackageNum))
                        {
                            Message = Language.Get("Lang.ScanPackage");
                            IsSuccess = true;
                            Speech.SpeakAsync(Message);
                            WaybillNum = "";
                            return;
                        }
                    }
                }
                catch
                {
                    // Any exception in the bag checks, such as an invalid regex pattern or a
                    // missing column in the settings tables, is reported as a settings problem and
                    // the scan is dropped.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckSetting"));
                    return;
                }
            }
            
            try
            {
                
                string sql = "";

                // WaybillNumberRule.ReturnNo may map the scan to another number; an empty return
                // keeps the scan unchanged.
                string number = WaybillNumberRule.ReturnNo(WaybillNum);
                if (!string.IsNullOrEmpty(number)) {
                    WaybillNum = number;
                }

                // Matches either waybill_num or transfer_num, so scanning either number finds the
                // order; the same quote-doubled text fills both placeholders.
                sql = string.Format(@"
                                            select t.scale_weight, t.waybill_num,t.transfer_num,t.pieces
                                                from t_order t
                                                where t.waybill_num = '{0}' or t.transfer_num='{1}'", WaybillNum.Trim().Replace("'", "''"), WaybillNum.Trim().Replace("'", "''"));
                
                row = DataRequest.QueryDictionary(sql, null);
                // A missing row or a null PIECES value counts as "no such order", which is spoken
                // and the input refocused.
                if (row == null || row["PIECES"] == null)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Alert.NoShip", "Lang.Number");
                    Speech.SpeakAsync(Speech.Setting.CheckOut.OrderRequired);
                    WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }

                // Projected bag weight rounded to three decimals, e.g. PackageWeight 12.3456 plus
                // scale 0.5 gives 12.846; the check is skipped while WeightLimit is 0.
                decimal _weight = Math.Round(PackageWeight + Converter.Convert<decimal>(row["SCALE_WEIGHT"]), 3);
                if (WeightLimit > 0 && WeightLimit < _weight)
                {
                    WaybillNum = "";
                    IsSuccess = false;
                    Message = Language.Get("Lang.Overweight");
                    Speech.SpeakAsync(Message);
                    return;
                }
                // The bag number goes as waybillNum and the scanned (possibly rewritten) number as
                // subNumber; outside bag mode PackageNum may be empty.
                var dto = new
                {
                    mwbId = Converter.Convert<int?>(Id),
                    waybillNum = Converter.Convert<string>(PackageNum),
                    subNumber = WaybillNum,
                };

                var jsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(dto);
                // The server's answer is an integer code in Data. Codes 100 and 5 add a row and
                // break to the total recalculation, the listed rejecting codes return early and
                // leave totals untouched, and an unlisted code or null falls out of the switch
                // without a row.
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", jsonValue, 60000);
                if (result.Status == "success")
                {
                    switch (result.Data)
                    {
                        case 100:
                            var row不为空 = Data.NewRow();
                            row不为空["IsSelected"] = false;
                            // Idx is the row count before the add plus one, so with three rows the
                            // new row gets 4; the ID column receives result.Data, which is 100 on
                            // this branch.
                            row不为空["Idx"] = Data.Rows.Count + 1;
                            row不为空["ID"] = result.Data;
                            row不为空["OperatingTime"] = DateTime.Now;
                            row不为空["WaybillNum"] = Converter.Convert<string>(row["WAYBILL_NUM"]);
                            row不为空["TransferNum"] = Converter.Convert<string>(row["TRANSFER_NUM"]);
                            row不为空["PackageNum"] = PackageNum;
                            row不为空["Pieces"] = Converter.Convert<int>(row["PIECES"]);
                            // A single-piece order sets Message to InputSuccess; otherwise the row
                            // is marked 2 and Message changes only when IsReadOutVoice is on, so
                            // the spoken text may be the previous message.
                            if (Converter.Convert<int>(row["PIECES"]) == 1)
                            {
                                row不为空["MultiplePieces"] = 1;
                                Message = Speech.Setting.CheckOut.InputSuccess; 
                            }
                            else
                            {
                                if (SettingValue.IsReadOutVoice)
                                {
                                    Message = Language.Get("Lang.MoreThanOneTicket");
                                }
                                row不为空["MultiplePieces"] = 2;
                            }
                            row不为空["Weight"] = Converter.Convert<decimal>(row["SCALE_WEIGHT"]);
                            Data.Rows.Add(row不为空);
                            // ToTable builds a new table from the default view, and assigning it
                            // to Data raises the change notification that the in-place Rows.Add
                            // does not.
                            Data = Data.DefaultView.ToTable();
                            IsSuccess = true;
                     
                            Speech.SpeakAsync(Message);
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            break;
                        // Codes 1, 2, 3, 4, 6 and 7 add nothing; their message and speech depend
                        // on IsReadOutVoice, while clearing and refocusing the input happen
                        // regardless.
                        case 1:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Speech.Setting.CheckOut.MoneyRequired;
                                _logger.Debug("出货扫描，欠费数据：" + Message);
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                        case 2:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Speech.Setting.CheckOut.PassRequired;
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                        case 3:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Speech.Setting.CheckOut.OrderRepeated;
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                        case 4:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Speech.Setting.CheckOut.OrderProcessed;
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                        case 5:
                            // Adds a row exactly like code 100 but keeps Message at InputSuccess
                            // whatever the piece count, then re-marks rows.
                            var row行 = Data.NewRow();
                            row行["IsSelected"] = false;
                            row行["Idx"] = Data.Rows.Count + 1;
                            row行["ID"] = result.Data;
                            row行["OperatingTime"] = DateTime.Now;
                            row行["WaybillNum"] = Converter.Convert<string>(row["WAYBILL_NUM"]);
                            row行["TransferNum"] = Converter.Convert<string>(row["TRANSFER_NUM"]);
                            row行["PackageNum"] = PackageNum;
                            row行["Pieces"] = Converter.Convert<int>(row["PIECES"]);
                            if (Converter.Convert<int>(row["PIECES"]) == 1)
                            {
                                row行["MultiplePieces"] = 1;                               
                            }
                            else
                            {                                
                                row行["MultiplePieces"] = 2;
                            }
                            row行["Weight"] = Converter.Convert<decimal>(row["SCALE_WEIGHT"]);
                            Data.Rows.Add(row行);
                            Data = Data.DefaultView.ToTable();
                            // Runs on the new table after ToTable so the grid sees it; every row
                            // whose stored WaybillNum equals the current scan, including earlier
                            // rows for that waybill, becomes 3, so a transfer-number scan that
                            // differs from WAYBILL_NUM re-marks nothing.
                            foreach (DataRow i in Data.Rows)
                            {
                                if (Converter.Convert<string>(i["WaybillNum"]) == WaybillNum)
                                {
                                    i["MultiplePieces"] = 3;
                                }
                            }
                            IsSuccess = true;
                            Message = Speech.Setting.CheckOut.InputSuccess;
                            Speech.SpeakAsync(Message);
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            break;
                        case 6:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Speech.Setting.CheckOut.ServiceReject;
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                        case 7:
                            if (SettingValue.IsReadOutVoice)
                            {
                                IsSuccess = false;
                                Message = Language.Get("Lang.CannotBeAdded");
                                Speech.SpeakAsync(Message);
                            }
                            WaybillNum = "";
                            IsWaybillnumberFocus = true;
                            return;
                    }
                    
                }
                else
                {
                    // A non-success status is spoken as SaveFailed plus the server message; no row
                    // is added.
                    IsSuccess = false;
                    Message = Language.Get("Lang.SaveFailed") + " " + result.Message;
                    Speech.SpeakAsync(Message);
                    WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }
                // Distinct rows over WaybillNum, PackageNum and Weight give the waybill counts.
                // Example: rows A1/B1/1.5, A1/B1/1.5 and A2/B1/2.0 give PackagePieces 3,
                // PackageWeight 5.0 and PackageWaybillNum 2.
                DataView dv = new DataView(Data);
                DataTable dt = dv.ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });
                PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count(); 
                PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i=>Converter.Convert<decimal>(i["Weight"])).Sum();
                PackageWaybillNum = dt.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                
                TotalPieces = Data.AsEnumerable().Count();
                TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                TotalWaybillNum = dt.AsEnumerable().Count();
            }
            catch (Exception ex)
            {
                // Unexpected errors, such as a failed request or a conversion error, are shown in
                // a box; unlike the handled outcomes, the input is left as typed.
                MessageBox.Show(Language.Get("Lang.ScanFailed") + ex.Message);
            }
        }

        /// <summary>
        /// 按钮-删除
        /// </summary>
        public void Delete()
        {
            // Requires a grid row to be current even though the deletion itself works from the
            // IsSelected column of all rows.
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            } 
            else
            {
                // Collects the WaybillNum of every row ticked in IsSelected; these strings are
                // what go to the server below under the "id" key.
                List<string> rows = Data.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).Select(i => i["WaybillNum"].ToString()).ToList();               
                if (rows != null)
                {
                    MessageBoxResult r = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"),
                           Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                   
                    if (r == MessageBoxResult.OK)
                    {
                        List<object> dtolist = new List<object>();
                        foreach (var wId in rows)
                        {
                            var dataitem = new Dictionary<string, string>();
                            dataitem.Add("id", wId.ToString());
                            dtolist.Add(dataitem);
                        }
                        var jsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(dtolist);
                        // The body is a JSON array of {"id": number} objects, sent in one request.
                        Result<int?> result = DataRequest.Post<int?>("/mainwaybill/deleteItem", jsonValue, 60000);

                        if (result.Status == "success")
                        {
                            // Removes ticked rows locally only after server success; i-- re-reads
                            // the same index because Remove shifts later rows up, e.g. two ticked
                            // rows at 0 and 1 are both removed.
                            for (int i = 0; i < Data.Rows.Count; i++)
                            {
                                var row1 = Data.Rows[i];
                                if (row1["IsSelected"].ToString() == "True")
                                {
                                    Data.Rows.Remove(row1);
                                    i--;
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show(result.Message);
                        }
                    }
                      
                    // Totals are recalculated whether the user confirmed, cancelled or the request
                    // failed, using the same distinct-row method as Query.
                    DataView dv = new DataView(Data);
                    DataTable dt = dv.ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });

                    PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                    PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    PackageWaybillNum = dt.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();

                    TotalPieces = Data.AsEnumerable().Count();
                    TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    TotalWaybillNum = dt.AsEnumerable().Count();
                }
            }          
        }

        /// <summary>
        /// 选择主单号
        /// </summary>
        public void SelectMainNumber()
        {
            // The selection dialog's view model gets MainNumberState 1 before it opens.
            var view = new MainNumberSelectWindow();
            ((MainNumberSelectViewModel)view.DataContext).MainNumberState = 1;
            view.ShowDialog();
            if (view.DialogResult == true)
            {
                MainNumberSelectViewModel mainNumberSelectViewModel = view.DataContext as MainNumberSelectViewModel;
                // Id takes the dialog's id before the status check, so a rejected choice updates
                // Id but leaves MwbNum as it was.
                Id = mainNumberSelectViewModel.Id;
                // A non-empty answer from VerifyTheData means the main waybill is already at
                // status 2, which is the status Complete posts, so a completed main waybill cannot
                // be picked again.
                string number = VerifyTheData(mainNumberSelectViewModel.Num);
                if (number != "")
                {
                    MessageBox.Show(number);
                    return;
                }
                else
                MwbNum = (view.DataContext as MainNumberSelectViewModel).Num;
            }
        }
        /// <summary>
        /// 判断是否完结
        /// </summary>
        public string VerifyTheData(string MwbNum)
        {
            // Returns a CompletedOrder message when t_main_waybill shows status "2" for the given
            // number, otherwise ""; the number is quote-doubled before going into the SQL literal.
            string result = "";
            Dictionary<string, object> dt = new Dictionary<string, object>();
            string sql = string.Format("select t.status from t_main_waybill t where t.mwb_num='{0}'", MwbNum?.Replace("'", "''"));
           
            dt = DataRequest.QueryDictionary(sql, null);
            if (!string.IsNullOrEmpty(dt["STATUS"].ToString())&&dt["STATUS"].ToString()=="2")
            {
                result = WaybillNum + Language.Get("Lang.CompletedOrder");
            }
            return result;
        }


        /// <summary>
        /// 完成出港
        /// </summary>
        public void Complete()
        {
            // Posts status 2 for the current main waybill; VerifyTheData treats that status as
            // completed.
            var dto = new
            {
                id = Converter.Convert<int?>(Id),
                mwbNum = Converter.Convert<string>(MwbNum),
                status = 2,
            };
            if (string.IsNullOrEmpty(dto.mwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }

            try
            {

                // Confirmation is asked before the update; Cancel leaves everything unchanged.
                MessageBoxResult r = MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrder"),
                                               Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (r == MessageBoxResult.OK)
                {
                    var jsonValue2 = Newtonsoft.Json.JsonConvert.SerializeObject(dto);
                    Result<int?> result = DataRequest.Post<int?>("/mainwaybill/update", jsonValue2, 60000);

                    if (result.Status == "success")
                    {
                        // Code 2 shows PleaseCheck and code 3 shows CannotUpdate; any other value,
                        // null included, counts as success and Clear resets the screen for the
                        // next main waybill.
                        if (result.Data == 2)
                        {
                            MessageBox.Show(Language.Get("Lang.PleaseCheck"));
                        }
                        else if (result.Data == 3)
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrder"));
                      
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                            Clear();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.RunFailed") + " " + result.Message);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.DoFailed") + ex.Message);
            }

        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Data.Clear removes the rows but keeps the same table and its columns, so the grid
            // binding stays on it; WaybillNum is not reset here.
            Data.Clear();
            Message = "";
            PackageNum = "";
            Id = null;
            MwbNum = "";
            // Returns to bag mode, and the IsChecked getter then sets Visi back to "Visible" when
            // read.
            IsChecked = true;
            WeightLimit = 0;
            SavePackageNum = "";
            PackagePieces = 0;
            PackageWaybillNum = 0;
            PackageWeight = 0;
            TotalPieces = 0;
            TotalWaybillNum = 0;
            TotalWeight = 0;
        }

        /// <summary>
        /// Opens the check-out settings window; on OK it raises a change for the name
        /// IsElectronicBalanceWeight so bindings on that name re-read, while other settings are
        /// picked up on the next SettingValue read.
        /// </summary>
        public void Setting()
        {
            OutSettingWindow outSettingWindow = new OutSettingWindow();
            if (outSettingWindow.ShowDialog() == true)
            {
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {

            if (String.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            if (!String.IsNullOrEmpty(MwbNum))
            {
                // An empty table ends the save silently, with no message.
                if (Data.Rows.Count == 0)
                {
                    return;
                }
                List<object> dtolist = new List<object>();
                foreach (System.Data.DataRow dr in Data.Rows)
                {
                    // Each row's waybill is checked against t_main_waybill_item first; the first
                    // number already present stops the whole save with a spoken message, before
                    // anything is posted.
                    string aa = VerifyTheDataWaybillNum(dr["WaybillNum"].ToString());
                    if (aa != "")
                    {
                        IsSuccess = false;
                        Message = aa;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        return;
                    }

                    // One entry per row carrying the row's own bag number, so rows from several
                    // bags go in a single batch to /mainwaybill/addBatchItem.
                    var dto = new
                    {
                        mwbId = Converter.Convert<int?>(Id),
                        waybillNum = Converter.Convert<string>(dr["PackageNum"].ToString()),
                        subNumber = Converter.Convert<string>(dr["WaybillNum"].ToString()),
                    };
                    dtolist.Add(dto);
                }

                var jsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(dtolist);
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addBatchItem", jsonValue, 60000);

                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {      
            if (string.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            // Left joins keep the main waybill row even with no items or no service type, so such
            // a main waybill still yields one row with null item columns; t.name is selected but
            // not mapped to an export column.
            var sql = string.Format(@"
                                        select m.mwb_num,
                                               m.out_date,
                                               m.out_site,
                                               t.name,
                                               i.package_num,
                                               i.waybill_num,
                                               i.transfer_num
                                          from t_main_waybill m
                                          left join t_main_waybill_item i
                                            on m.id = i.mwb_id
                                          left join t_service_type t
                                            on m.service_type_id = t.id
                                         where m.mwb_num = '{0}'", MwbNum.Replace("'", "''"));
            var data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            // Only a null result is treated as no data.
            if (data == null)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }

            // Each export column pairs a localized header with the upper-case column name returned
            // by the query.
            List<Export.ExcelGridTextColumn> colms = new List<Export.ExcelGridTextColumn>();
            colms.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.MainWaybill"), "MWB_NUM"));
            colms.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.CheckOutDate"), "OUT_DATE"));
            colms.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.CheckOutSide"), "OUT_SITE"));
            colms.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.BagNumber"), "PACKAGE_NUM"));
            colms.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Number"), "WAYBILL_NUM"));

            ExportUtils.ToExcel(data, colms, Language.Get("Lang.CheckOutMainWayBill"));
        }

        /// <summary>
        /// 导入
        /// </summary>
        public void Import()
        {
            string ImportMessage = "";
            // Bag mode requires a bag number and does not check MwbNum here; without bag mode a
            // main waybill is required instead.
            if (IsChecked)
            {
                if (string.IsNullOrEmpty(PackageNum))
                {
                    MessageBox.Show(Language.Get("Lang.ScanPackage"));
                    IsPackageFocus = true;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(MwbNum))
                {
                    MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                    IsPackageFocus = true;
                    return;
                }
            }
            
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                // Maps the localized Number header in the sheet to the column name waybillNum,
                // which the loop below reads.
                Dictionary<string, string> mapping = new Dictionary<string, string>();
                mapping.Add(
                   Language.Get("Lang.Number"), "waybillNum"
                    );
                // DoWork runs on a thread-pool thread, so creating rows and adding them to the
                // bound table go through Dispatcher.Invoke, while filling the still-detached row
                // happens on the worker thread.
                var worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += (object sender, System.ComponentModel.DoWorkEventArgs e) =>
                {
                    try
                    {
                        IsLoading = true;
                        var dataTable = ExcelHelper.ExcelToTable(openFileDialog.FileName, mapping);
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            string waybillNum = string.Empty;
                            Dictionary<string, object> row = new Dictionary<string, object>();


                            // A blank cell leaves waybillNum empty, and the lookup still runs with
                            // an empty string.
                            if (!string.IsNullOrWhiteSpace(dataTable.Rows[i]["waybillNum"].ToString()))
                            {
                                waybillNum = dataTable.Rows[i]["waybillNum"].ToString().Trim();
                            }
                            
                            var sql = string.Format(@"
                                             select t.scale_weight,
                                                   t.transfer_num,
                                                   t.waybill_num,
                                                   t.pieces
                                              from t_order t
                                             where t.waybill_num =
                                                   '{0}' or t.transfer_num ='{1}'", waybillNum.Replace("'", "''"), waybillNum.Replace("'", "''"));
                            
                            row = DataRequest.QueryDictionary(sql, null);
                            // Unlike Query, there is no WaybillNumberRule rewrite, bag check or
                            // weight-limit check here; subNumber is the untrimmed cell text while
                            // the lookup used the trimmed one.
                            if (row != null && row["PIECES"] != null)
                            {
                                var dto = new
                                {
                                    mwbId = Id,
                                    waybillNum = PackageNum,
                                    subNumber = dataTable.Rows[i]["waybillNum"] == null ? "" : dataTable.Rows[i]["waybillNum"].ToString(),
                                };
                                var jsonValue = Newtonsoft.Json.JsonConvert.SerializeObject(dto);
                                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", jsonValue, 60000);
                              
                                if (result.Status == "success")
                                {
                                    switch (result.Data)
                                    {
                                        // Same row layout as Query's code 100, except
                                        // OperatingTime is stored as UtcNow where Query stores
                                        // local Now.
                                        case 100:
                                            var row1 = Application.Current.Dispatcher.Invoke(new Func<DataRow>(() => Data.NewRow()));
                                            row1["IsSelected"] = false;
                                            row1["Idx"] = Data.Rows.Count + 1;
                                            row1["ID"] = result.Data;
                                            row1["OperatingTime"] = DateTime.UtcNow;
                                            row1["WaybillNum"] = Converter.Convert<string>(row["WAYBILL_NUM"]);
                                            row1["TransferNum"] = Converter.Convert<string>(row["TRANSFER_NUM"]);
                                            row1["PackageNum"] = PackageNum;
                                            row1["Pieces"] = Converter.Convert<int>(row["PIECES"]);
                                            if (Converter.Convert<int>(row["PIECES"]) == 1)
                                            {
                                                row1["MultiplePieces"] = 1;
                                            }
                                            else
                                            {
                                                row1["MultiplePieces"] = 2;
                                            }
                                            row1["Weight"] = Converter.Convert<decimal>(row["SCALE_WEIGHT"]);
                                            Application.Current.Dispatcher.Invoke(new Action(() => Data.Rows.Add(row1)));
                                            break;
                                        // Rejections are collected as one line each in
                                        // ImportMessage instead of being spoken; codes 3 and 4
                                        // share the Bagged text.
                                        case 1:                                          
                                            ImportMessage += waybillNum + Language.Get("Lang.Speech.CheckOut.MoneyRequired") + "\r\n";
                                            break;
                                        case 2:                                         
                                            ImportMessage += waybillNum + Language.Get("Lang.Speech.CheckOut.PassRequired") + "\r\n";
                                            break;
                                        case 3:                                    
                                        case 4:
                                            ImportMessage += waybillNum + Language.Get("Lang.Bagged") + "\r\n";
                                            break;
                                        // Same marking as Query's code 5, run on the UI thread:
                                        // every row whose WaybillNum equals the trimmed cell text
                                        // becomes 3.
                                        case 5:
                                            var row5 = Application.Current.Dispatcher.Invoke(new Func<DataRow>(() => Data.NewRow()));
                                            row5["IsSelected"] = false;
                                            row5["Idx"] = Data.Rows.Count + 1;
                                            row5["ID"] = result.Data;
                                            row5["OperatingTime"] = DateTime.UtcNow;
                                            row5["WaybillNum"] = Converter.Convert<string>(row["WAYBILL_NUM"]);
                                            row5["TransferNum"] = Converter.Convert<string>(row["TRANSFER_NUM"]);
                                            row5["PackageNum"] = PackageNum;
                                            row5["Pieces"] = Converter.Convert<int>(row["PIECES"]);
                                            if (Converter.Convert<int>(row["PIECES"]) == 1)
                                            {
                                                row5["MultiplePieces"] = 1;                                              
                                            }
                                            else
                                            {                                               
                                                row5["MultiplePieces"] = 2;
                                            }
                                            row5["Weight"] = Converter.Convert<decimal>(row["SCALE_WEIGHT"]);
                                            Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                Data.Rows.Add(row5);
                                                foreach (DataRow i1 in Data.Rows)
                                                {
                                                    if (Converter.Convert<string>(i1["WaybillNum"]) == waybillNum)
                                                    {
                                                        i1["MultiplePieces"] = 3;
                                                    }
                                                }
                                            }));
                                            break;
                                        // Codes 6 and 7 also update Message and speech when
                                        // IsReadOutVoice is on, besides adding a report line.
                                        case 6:
                                            if (SettingValue.IsReadOutVoice)
                                            {
                                                IsSuccess = false;
                                                Message = Speech.Setting.CheckOut.ServiceReject;
                                                Speech.SpeakAsync(Speech.Setting.CheckOut.ServiceReject);
                                            }
                                            WaybillNum = "";
                                            IsWaybillnumberFocus = true;
                                            ImportMessage += waybillNum + Speech.Setting.CheckOut.ServiceReject + "\r\n";
                                            break;
                                        case 7:
                                            if (SettingValue.IsReadOutVoice)
                                            {
                                                IsSuccess = false;
                                                Message = Language.Get("Lang.CannotBeAdded");
                                                Speech.SpeakAsync(Message);
                                            }
                                            WaybillNum = "";
                                            IsWaybillnumberFocus = true;
                                            ImportMessage += waybillNum + Language.Get("Lang.CannotBeAdded") + "\r\n";
                                            break;
                                    }
                                }
                                else
                                {
                                    ImportMessage += waybillNum + result.Message + "\r\n";
                                }
                            }
                            else
                            {
                                // A number not found in t_order is reported with NotExist, and the
                                // server is not called for it.
                                ImportMessage += waybillNum + Language.Get("Lang.Alert.NotExist", "Lang.Order") + "\r\n";
                            }

                        }
                        // e.Result only decides whether the report window opens; the window itself
                        // shows ImportMessage, which the lambdas share.
                        e.Result = ImportMessage;
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the remaining rows and leaves e.Result null;
                        // Convert.ToString turns that into "", so no report window appears.
                        MessageBox.Show(ex.Message);
                    }
                };
                // The completion handler runs after all rows are processed and refreshes the grid
                // and totals once for the whole import.
                worker.RunWorkerCompleted += (object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) =>
                {
                    // Opens an editable text window listing one line per rejected number when
                    // anything was reported.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(e.Result).Trim())) {
                    
                        TextWindow win = new TextWindow();
                        win.TextLanguage="c#";
                        win.ShowLineNumbers=true;
                        win.Width = 800;
                        win.Height = 500;
                        win.IsEditable=true;                       
                        win.Text = ImportMessage;                       
                        win.ShowDialog();
                    }
                    
                    IsLoading = false;
                    // Rows added during the import did not raise a Data change, so copying the
                    // view into a new table and reassigning it makes the grid rebind.
                    Data = Data.DefaultView.ToTable();
                    DataView dv = new DataView(Data);

                    DataTable dt = dv.ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });

                    PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                    PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    PackageWaybillNum = dt.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();

                    TotalPieces = Data.AsEnumerable().Count();
                    TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    // The distinct table's row count, the same figure Query gets with Count().
                    TotalWaybillNum = dt.Rows.Count;
                };
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownloadTemplate()
        {           
            // The localized template name serves as both the file name and the last path segment
            // under the current directory; ExportUtils.DownloadTemplate does the rest.
            string filename = Language.Get("Lang.BatchImportNumberTemplate") ;
            string path = System.IO.Directory.GetCurrentDirectory() + string.Format(@"\{0}", Language.Get("Lang.BatchImportNumberTemplate"));
            ExportUtils.DownloadTemplate(filename, path);
        }
    }
}
