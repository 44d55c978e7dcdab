/*
 * Backs a WPF check-out screen where an operator scans bag numbers and waybill numbers into a main
 * waybill. It keeps a local DataTable of added items with per-bag and overall totals. Query is the
 * scan entry point: in multi-ticket mode, a scan that matches a bag rule or an "Out" bag number
 * becomes the current package. Any other scan is looked up in t_order, checked against the weight
 * limit and posted to /mainwaybill/addItem, whose reply code decides whether a row is added.
 * Import repeats that per-item flow for each row of an Excel file on a BackgroundWorker, while
 * Delete, Save and Complete post the table or the main waybill to the server.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.OM
{
    /// <summary>
    /// Inherits NotificationObject so each property setter can raise PropertyChanged through
    /// RaisePropertyChanged; every command built in the constructor is bound to one of the public
    /// parameterless methods of this class.
    /// </summary>
    public class OrderCheckOutAddItemViewModel : NotificationObject
    {
        /// <summary>
        /// Defines the grid schema once. Every row added later by Query or Import fills these
        /// columns by name, and the totals code reads WaybillNum, PackageNum and Weight from them.
        /// </summary>
        public OrderCheckOutAddItemViewModel()
        {
            Data = new DataTable();
            Data.Columns.Add("IsSelected", typeof(bool));
            // MultiplePieces holds 1 for a single-piece order, 2 for an order with more pieces and
            // 3 for rows rewritten after a status-5 reply. Query refuses to accept a new bag while
            // any row still has 2.
            Data.Columns.Add("MultiplePieces", typeof(int));
            Data.Columns.Add("Idx", typeof(int));
            Data.Columns.Add("ID", typeof(int));
            Data.Columns.Add("OperatingTime", typeof(DateTime));
            Data.Columns.Add("WaybillNum", typeof(string));
            Data.Columns.Add("TransferNum", typeof(string));
            Data.Columns.Add("PackageNum", typeof(string));
            Data.Columns.Add("Pieces", typeof(int));
            Data.Columns.Add("Weight", typeof(decimal));

            // Each command wraps a parameterless method, so the view passes no arguments; the
            // methods read the bound properties such as MwbNum, WaybillNum and PackageNum instead.
            ScanWayBillNumberCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            CompleteCommand = new DelegateCommand(Complete);
            SaveCommand = new DelegateCommand(Save);
            ExportCommand = new DelegateCommand(Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            ClearCommand = new DelegateCommand(Clear);
            SettingCommand = new DelegateCommand(Setting);
        }

        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand CompleteCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand ScanWayBillNumberCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }

        /// <summary>
        /// Each read calls SerializeUtils.Get again rather than caching, so Query and Import see
        /// bag rules and the voice option as they are at that moment, including changes made
        /// through the setting window.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }

        /// <summary>
        /// Turned on at the start of an Import run and off in its completion handler, so the view
        /// can show a busy state while rows are being posted.
        /// </summary>
        private bool _isLoading = false;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        private bool _playVoice;
        public bool PlayVoice
        {
            get { return _playVoice; }
            set
            {
                _playVoice = value;
                RaisePropertyChanged(() => PlayVoice);
            }
        }

        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged(() => Data);
            }
        }

        private string _scanNumberText = Language.Get("Lang.WaybillNumber"); //扫描文本
        public string ScanNumberText
        {
            get { return _scanNumberText; }
            set
            {
                _scanNumberText = value;
                RaisePropertyChanged(() => ScanNumberText);
            }
        }

        /// <summary>
        /// Current grid row. Delete only checks that it is not null and then removes rows by their
        /// IsSelected cell rather than by this row.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged(() => Row);
            }
        }

        private bool _isChecked = true; //标志值  false 表示普通件包 true表示多票件包
        public bool IsChecked
        {
            // Reading the flag also assigns Visi, so when a binding re-reads IsChecked after a
            // change, elements bound to Visi get Visible in multi-ticket mode or Collapsed in
            // normal mode. Setting the flag alone does not touch Visi until the getter runs.
            get
            {
                if (!_isChecked)
                {
                    Visi = "Collapsed";
                }
                else
                {
                    Visi = "Visible";
                }
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        } 

        /// <summary>
        /// Holds a Visibility name as text so the view can bind it directly; only the IsChecked
        /// getter assigns it.
        /// </summary>
        private string _visi;
        public string Visi
        {
            get { return _visi; }
            set
            {
                _visi = value;              
                RaisePropertyChanged(() => Visi);
            }
        }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged(() => SelectedIndex);
            }
        }

        /// <summary>
        /// Main waybill identifier sent as id in the add, batch-add and update posts; Clear sets it
        /// back to null.
        /// </summary>
        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        /// <summary>
        /// Text from the scanner input. Query and Save set it back to an empty string in their exit
        /// branches so the next scan starts clean.
        /// </summary>
        private string _waybillNum;
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged(() => WaybillNum);
            }
        }

        private decimal? _weight;
        public decimal? Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged(() => Weight);
            }
        }

        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged(() => Memo);
            }
        }

        /// <summary>
        /// Text shown to the operator, often also passed to Speech.SpeakAsync so the outcome of a
        /// scan is read out.
        /// </summary>
        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;         
                RaisePropertyChanged(() => Message);
            }
        }

        /// <summary>
        /// Outcome of the last scan: null before any scan, true for an accepted bag or item, false
        /// for a rejection.
        /// </summary>
        private bool? _isSuccess;
        public bool? IsSuccess
        {
            get { return _isSuccess; }
            set
            {
                _isSuccess = value;
                RaisePropertyChanged(() => IsSuccess);
            }
        }

        /// <summary>
        /// Main waybill number. Query, Complete, Save and Export each stop with a prompt when it is
        /// null or empty.
        /// </summary>
        private string _mwbNum;
        public string MwbNum
        {
            get { return _mwbNum; }
            set
            {
                _mwbNum = value;
                RaisePropertyChanged(() => MwbNum);
            }
        }


        /// <summary>
        /// Remembers the bag number Query accepted last, so that a scan of a different bag can be
        /// detected and WeightLimit reset. The bag-mode check for a missing package also tests this
        /// field rather than PackageNum.
        /// </summary>
        private string _savePackageNum;
        public string SavePackageNum
        {
            get { return _savePackageNum; }
            set
            {
                _savePackageNum = value;
                RaisePropertyChanged(() => SavePackageNum);
            }
        }

        /// <summary>
        /// Current bag number stamped onto each row added by Query or Import and used to filter the
        /// per-package totals.
        /// </summary>
        private string _packageNum;
        public string PackageNum
        {
            get { return _packageNum; }
            set
            {
                _packageNum = value;
                RaisePropertyChanged(() => PackageNum);
            }
        }

        /// <summary>
        /// A value of 0 or less turns the limit check in Query off. Query resets it to 0 whenever a
        /// bag other than SavePackageNum is scanned, and Clear resets it too.
        /// </summary>
        private decimal _weightLimit; //限重
        public decimal WeightLimit
        {
            get { return _weightLimit; }
            set
            {
                _weightLimit = value;
                RaisePropertyChanged(() => WeightLimit);
            }
        }

        /// <summary>
        /// Sum of Weight over rows whose PackageNum equals the current bag. Query adds the next
        /// order's scale weight to it before comparing with WeightLimit.
        /// </summary>
        private decimal _packageWeight = 0; //包重量
        public decimal PackageWeight
        {
            get { return _packageWeight; }
            set
            {
                _packageWeight = value;
                RaisePropertyChanged(() => PackageWeight);
            }
        }

        private int _packagePieces = 0; //包件数
        public int PackagePieces
        {
            get { return _packagePieces; }
            set
            {
                _packagePieces = value;
                RaisePropertyChanged(() => PackagePieces);
            }
        }

        /// <summary>
        /// Counts distinct WaybillNum, PackageNum and Weight combinations for the current bag. Two
        /// rows with the same waybill and weight in one bag count once here but twice in
        /// PackagePieces.
        /// </summary>
        private int _packageWaybillNum = 0; //快递数
        public int PackageWaybillNum
        {
            get { return _packageWaybillNum; }
            set
            {
                _packageWaybillNum = value;
                RaisePropertyChanged(() => PackageWaybillNum);
            }
        }

        private decimal _totalWeight = 0; //总重量
        public decimal TotalWeight
        {
            get { return _totalWeight; }
            set
            {
                _totalWeight = value;
                RaisePropertyChanged(() => TotalWeight);
            }
        }

        private int _totalPieces = 0;  //总件数
        public int TotalPieces
        {
            get { return _totalPieces; }
            set
            {
                _totalPieces = value;
                RaisePropertyChanged(() => TotalPieces);
            }
        }

        private int _totalWaybillNum = 0;  //总快递数
        public int TotalWaybillNum
        {
            get { return _totalWaybillNum; }
            set
            {
                _totalWaybillNum = value;
                RaisePropertyChanged(() => TotalWaybillNum);
            }
        }

        public int? VolumetricMethod { get; set; }

        public decimal? VolumetricRate { get; set; }

        /// <summary>
        /// Set to true by Import when its precondition fails, so the view can move focus to the
        /// package field.
        /// </summary>
        private bool _isPackageFocus;
        public bool IsPackageFocus
        {
            get { return _isPackageFocus; }
            set
            {
                _isPackageFocus = value;
                RaisePropertyChanged(() => IsPackageFocus);
            }
        }

        /// <summary>
        /// Set to true after handled scan results so the view returns focus to the waybill input.
        /// </summary>
        private bool _isWaybillnumberFocus;
        public bool IsWaybillnumberFocus
        {
            get { return _isWaybillnumberFocus; }
            set
            {
                _isWaybillnumberFocus = value;
                RaisePropertyChanged(() => IsWaybillnumberFocus);
            }
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null passes through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an empty string when the query finds no t_main_waybill_item row for the number,
        /// otherwise the number followed by the localized check-out text. Save treats any non-empty
        /// result as a reason to abort the whole batch.
        /// </summary>
        public string VerifyTheDataWaybillNum(string WaybillNum)
        {
            string str = "";
            Dictionary<string, object> SearchData = new Dictionary<string, object>();
            string Strsql = $" select t.waybill_num from t_main_waybill_item t where t.waybill_num='{EscapeSqlLiteral(WaybillNum)}'";
            SearchData = DataRequest.QueryDictionary(Strsql, null);
            if (SearchData != null && SearchData["WAYBILL_NUM"] != null)
            {
                str = WaybillNum + Language.Get("Lang.OrderCheckOut");
            }
            return str;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Handles one scan from the waybill input. Both MwbNum and WaybillNum must be present.
            // In multi-ticket mode the scan is first tested as a bag number, and only scans that
            // are not bags reach the order lookup and the /mainwaybill/addItem post further down.
            Dictionary<string, object> dt = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(MwbNum))
            {
                WaybillNum = "";
                IsSuccess = false;
                this.Message = Language.Get("Lang.ChooseMwbNum");
                Speech.SpeakAsync(Message);
                return;
            }
            if (string.IsNullOrEmpty(WaybillNum))
            {
                IsSuccess = false;
                this.Message = Language.Get("Lang.PleaseScanningBarcode");
                Speech.SpeakAsync(Message);
                return;
            }
            // Bag handling runs only in multi-ticket mode. In normal mode every scan goes straight
            // to the order lookup with whatever PackageNum is already set.
            if (IsChecked)
            {
                //多票第一个
                try
                {
                    //检查大小包规则
                    if (SettingValue.BagNumData == null && SettingValue.BagRuleData == null)
                    {
                        // Reached only when neither bag rules nor bag numbers are configured. With
                        // either one present, the code falls through and treats the missing one as
                        // an empty table.
                        Speech.SpeakAsync(Language.Get("Lang.BagDoesNotExist"));
                        WaybillNum = "";
                        return;
                    }
                    // Bag rules are regular expressions tested in table order against the trimmed
                    // scan, and blank patterns are skipped. The first pattern that matches makes
                    // the scan a bag. An invalid pattern makes the Regex constructor throw, which
                    // lands in the catch below.
                    foreach (DataRow item in (SettingValue.BagRuleData ?? new DataTable()).Rows)
                    {
                        string txtBagRule = item["BagRule"].Convert<string>();
                        if (!string.IsNullOrWhiteSpace(txtBagRule))
                        {
                            Regex regex = new Regex(txtBagRule);
                            if (regex.IsMatch(WaybillNum.ToString().Trim()))
                            {
                                //判断是否有重复的
                                List<string> selected = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString()) == 2).Select(i => i["WaybillNum"].ToString()).ToList();
                                // A new bag is refused while any row still has MultiplePieces 2,
                                // meaning an order with more than one piece that received no
                                // status-5 reply; the operator is asked to check those rows first.
                                if (selected.Count > 0)
                                {
                                    Message = Language.Get("Lang.PleaseCheck");
                                    IsSuccess = false;
                                    Speech.SpeakAsync(Message);
                                    WaybillNum = "";
                                    return;
                                }
                                // The scan becomes the current bag. If a different bag had been
                                // accepted before, WeightLimit drops to 0, so the limit check is
                                // off for the new bag until a limit is set again; rescanning the
                                // same bag keeps the limit.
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
                        }
                    }
                    //大件包(保存到大小件袋子中)
                    List<DataRow> select = (SettingValue.BagNumData ?? new DataTable()).AsEnumerable().Where(i => i["BagNum"].ToString() == WaybillNum.ToString().Trim() && i["BagType"].ToString() == "Out").ToList();
                    // Second test: an exact match on BagNum with BagType Out among the configured
                    // bag numbers. Example: a scan of " B01 " is trimmed to B01 and matches a row
                    // with BagNum B01 and BagType Out, but not one with BagType In.
                    if (select.Count > 0)
                    {
                        //判断是否有重复的
                        List<string> selected = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString()) == 2).Select(i => i["WaybillNum"].ToString()).ToList();
                        if (selected.Count > 0)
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
                    //小件包(X件包首位)(情况：如果为空直接提示扫描X件包)
                    if (string.IsNullOrWhiteSpace(SavePackageNum))
                    {
                        // The scan is not a bag and no bag has been accepted yet, so the operator
                        // is told to scan a bag first. Once SavePackageNum is set, non-bag scans
                        // continue to the order lookup.
                        Message = Language.Get("Lang.ScanPackage");
                        IsSuccess = true;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        return;
                    }
                }
                catch
                {
                    // Any exception in the bag checks, such as a malformed rule pattern, is
                    // reported as a settings problem. The scan is then dropped without clearing
                    // the input.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckSetting"));
                    return;
                }
            }
            //扫描
            try
            {
                IList smwd = null;
                string strSQL = "";

                smwd = Data.AsEnumerable().Where(i => i["WaybillNum"].ToString() == WaybillNum).ToList();
                // The scan is matched against either the waybill number or the transfer number of
                // an order, so either label can be scanned. The lookup reads the scale weight and
                // piece count used below.
                strSQL = $"\r\n                                            select t.scale_weight, t.transfer_num,t.pieces\r\n                                                from t_order t\r\n                                                where t.waybill_num = '{EscapeSqlLiteral(WaybillNum.Trim())}' or t.transfer_num='{EscapeSqlLiteral(WaybillNum.Trim())}'";
                dt = DataRequest.QueryDictionary(strSQL, null);
                // A missing result or a null PIECES value means no order was found. The input is
                // cleared, the order-required voice prompt plays and nothing is posted.
                if (dt == null || dt["PIECES"] == null)
                {
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.Alert.NoShip", "Lang.Number");
                    Speech.SpeakAsync(Speech.Setting.CheckOut.OrderRequired);
                    WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }
                // Projected bag weight if this order were added, rounded to three decimals.
                // Example: PackageWeight 9.8 plus an order weight of 0.35 gives 10.15, which
                // exceeds a WeightLimit of 10 and is rejected; a WeightLimit of 0 skips the check.
                decimal SCALE_WEIGHT = Math.Round(PackageWeight + dt["SCALE_WEIGHT"].Convert<decimal>(), 3);

                //限重判断
                if (WeightLimit > 0 && WeightLimit < SCALE_WEIGHT)
                {
                    WaybillNum = "";
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.Overweight");
                    Speech.SpeakAsync(this.Message);
                    return;
                }
                // The add request carries the main waybill id, the current bag number and the
                // scanned text as typed, not the trimmed form used for the lookup.
                var val = new { id = this.Id.Convert<int?>(), packageNum = this.PackageNum.Convert<string>(), waybillNum = this.WaybillNum };
                string strValue = JsonConvert.SerializeObject(val);
                //保存主运单袋子
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", strValue, 60000, true);
                // A success status only means the request was processed. result.Data then carries
                // a code, and each branch below decides whether a row is added (100 and 5) or the
                // scan is rejected.
                if (result.Status == "success")
                {
                    if (result.Data == 100) //状态正常
                    {
                        // Idx is one past the current row count, and ID stores the returned code.
                        // Weight is the order's own scale weight, not the projected bag weight
                        // used for the limit check.
                        DataRow dr = this.Data.NewRow();
                        dr["IsSelected"] = false;
                        dr["Idx"] = this.Data.Rows.Count + 1;
                        dr["ID"] = result.Data;
                        dr["OperatingTime"] = System.DateTime.Now;
                        dr["WaybillNum"] = WaybillNum;
                        dr["PackageNum"] = PackageNum;
                        dr["Pieces"] = dt["PIECES"].Convert<int>();
                        // Single-piece orders get MultiplePieces 1 and the input-success message.
                        // Orders with more pieces get 2, which later blocks switching bags, and
                        // the multi-ticket message is set only when IsReadOutVoice is on.
                        if (dt["PIECES"].Convert<int>() == 1)
                        {
                            dr["MultiplePieces"] = 1;
                            Message = Speech.Setting.CheckOut.InputSuccess;
                        }
                        else
                        {
                            if (SettingValue.IsReadOutVoice)
                            {
                                Message = Language.Get("Lang.MoreThanOneTicket");
                            }
                            dr["MultiplePieces"] = 2;
                        }
                        dr["Weight"] = dt["SCALE_WEIGHT"].Convert<decimal>();
                        Data.Rows.Add(dr);
                        // Replacing Data with a copy from its DefaultView raises PropertyChanged
                        // for Data. A grid bound to the table then rebinds and shows the new row
                        // in the view's sort order.
                        Data = Data.DefaultView.ToTable();
                        IsSuccess = true;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                    }
                    // For the rejection codes below, IsSuccess, Message and the voice prompt
                    // change only when IsReadOutVoice is on. The input is cleared and focus
                    // returned either way.
                    if (result.Data == 1) //主运单没有找到
                    {
                        if (SettingValue.IsReadOutVoice)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckOut.MoneyRequired;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.MoneyRequired);
                        }
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    if (result.Data == 2) //主运单重量超过限重
                    {
                        if (SettingValue.IsReadOutVoice)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckOut.PassRequired;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.PassRequired);
                        }
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    if (result.Data == 3)  //运单重复
                    {
                        if (SettingValue.IsReadOutVoice)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckOut.OrderRepeated;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.OrderRepeated);
                        }
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    if (result.Data == 4) //运单已经处理过了
                    {
                        if (SettingValue.IsReadOutVoice)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckOut.OrderProcessed;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.OrderProcessed);
                        }
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    // Code 5 adds the row like 100 does, then rewrites MultiplePieces to 3 on
                    // every row carrying this waybill number, including rows from earlier scans.
                    // The loop runs over the copied table assigned just before it, so it edits the
                    // rows the grid now shows. Example: two earlier W1 rows flagged 2 plus the new
                    // one all become 3, which no longer blocks a bag change.
                    if(result.Data == 5)
                    {
                        DataRow dr = Data.NewRow();
                        dr["IsSelected"] = false;
                        dr["Idx"] = Data.Rows.Count + 1;
                        dr["ID"] = result.Data;
                        dr["OperatingTime"] = System.DateTime.Now;
                        dr["WaybillNum"] = WaybillNum;
                        dr["PackageNum"] = PackageNum;
                        dr["Pieces"] = dt["PIECES"].Convert<int>();
                        if (dt["PIECES"].Convert<int>() == 1)
                        {
                            dr["MultiplePieces"] = 1;
                        }
                        else
                        {
                            dr["MultiplePieces"] = 2;
                        }
                        dr["Weight"] = dt["SCALE_WEIGHT"].Convert<decimal>();
                        Data.Rows.Add(dr);
                        Data = Data.DefaultView.ToTable();
                        foreach (DataRow item in Data.Rows)
                        {
                            if (item["WaybillNum"].Convert<string>() == WaybillNum)
                            {
                                item["MultiplePieces"] = 3;
                            }
                        }
                        IsSuccess = true;
                        Message = Speech.Setting.CheckOut.InputSuccess;
                        Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                    }
                    // Codes 6 and 7 follow the same pattern as the other rejections: 6 uses the
                    // service-reject prompt and 7 the cannot-be-added text.
                    if (result.Data == 6)
                    {
                        if (SettingValue.IsReadOutVoice)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckOut.ServiceReject;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.ServiceReject);
                        }
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    if (result.Data == 7)
                    {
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
                    // A non-success status shows the localized failure text followed by the
                    // server's message, and the scan ends with nothing added.
                    IsSuccess = false;
                    Message = Language.Get("Lang.SaveFailed") + " " + result.Message;
                    Speech.SpeakAsync(Message);
                    WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }

                // Reached after codes 100 and 5 and after any code not handled above. The distinct
                // copy keeps one row per WaybillNum, PackageNum and Weight combination. Example:
                // rows (W1, P1, 1.2), (W1, P1, 1.2) and (W2, P1, 0.5) give PackagePieces 3,
                // PackageWeight 2.9 and PackageWaybillNum 2 for bag P1.
                DataView dv = new DataView(Data);

                DataTable dt3 = dv.ToTable(true, "WaybillNum", "PackageNum", "Weight");
                PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => i["Weight"].Convert<decimal>()).Sum();
                PackageWaybillNum = dt3.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();

                TotalPieces = Data.AsEnumerable().Count();
                TotalWeight = Data.AsEnumerable().Select(i => i["Weight"].Convert<decimal>()).Sum();
                TotalWaybillNum = dt3.AsEnumerable().Count();
            }
            catch (Exception err)
            {
                // Errors from the lookup, the post or the row building are shown in a message box,
                // and the input is not cleared on this path.
                MessageBox.Show(Language.Get("Lang.ScanFailed") + err.Message);
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Delete needs a current grid row, but the rows removed are those whose IsSelected
            // cell is true, not only Row.
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            // Collects the waybill numbers of checked rows. Each one is sent to
            // /mainwaybill/deleteItem as a one-entry map under the key id.
            List<string> selected = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["WaybillNum"].ToString()).ToList();
            if (selected != null)
            {
                // Cancelling skips the server call but still falls through to the totals
                // recalculation below.
                MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (messageBoxResult == MessageBoxResult.OK)
                {
                    List<object> param = new List<object>();
                    foreach (string item in selected)
                    {
                        Dictionary<string, string> dictionary = new Dictionary<string, string>
                    {
                        { "id", item.ToString() }
                    };
                        param.Add(dictionary);
                    }
                    string strValue = JsonConvert.SerializeObject(param);
                    Result<int?> result = DataRequest.Post<int?>("/mainwaybill/deleteItem", strValue, 60000, true);
                    if (result.Status == "success")
                    {
                        // Local rows are removed only after the server reports success. The index
                        // steps back after each removal because the next row shifts into the
                        // removed slot, and rows are matched by the text of bool.TrueString.
                        for (int j = 0; j < Data.Rows.Count; j++)
                        {
                            DataRow item2 = Data.Rows[j];
                            if (item2["IsSelected"].ToString() == bool.TrueString)
                            {
                                Data.Rows.Remove(item2);
                                j--;
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show(result.Message);
                    }
                }
                // Recomputes package and overall totals the same way Query does, so the figures
                // follow whatever rows remain.
                DataView dv = new DataView(Data);
                DataTable dt = dv.ToTable(true, "WaybillNum", "PackageNum", "Weight");
                PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => i["Weight"].Convert<decimal>()).Sum();
                PackageWaybillNum = dt.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();

                TotalPieces = Data.AsEnumerable().Count();
                TotalWeight = Data.AsEnumerable().Select(i => i["Weight"].Convert<decimal>()).Sum();
                TotalWaybillNum = dt.AsEnumerable().Count();
            }
        }

        /// <summary>
        /// Looks up the main waybill's status and returns a completed-order message when it equals
        /// "2", otherwise an empty string. The message is prefixed with the current WaybillNum
        /// value.
        /// </summary>
        public string VerifyTheData(string MwbNum)
        {
            string str = "";
            Dictionary<string, object> SearchData = new Dictionary<string, object>();
            string Strsql = $"select t.status from t_main_waybill t where t.mwb_num='{EscapeSqlLiteral(MwbNum)}'";
            SearchData = DataRequest.QueryDictionary(Strsql, null);
            if (!string.IsNullOrEmpty(SearchData["STATUS"].ToString()))
            {
                if (SearchData["STATUS"].ToString() == "2")
                {
                    str = WaybillNum + Language.Get("Lang.CompletedOrder");
                }
            }
            return str;
        }

        /// <summary>
        /// 完成
        /// </summary>
        public void Complete()
        {
            // Marks the main waybill as finished by posting status 2 with its id and number. An
            // empty main waybill number stops before any dialog or request.
            var val = new { id = this.Id.Convert<int?>(), mwbNum = this.MwbNum.Convert<string>(), status = 2 };
            if (string.IsNullOrEmpty(val.mwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            try
            {
                MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrder"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (messageBoxResult == MessageBoxResult.OK)
                {
                    string strValue = JsonConvert.SerializeObject(val);
                    Result<int?> result = DataRequest.Post<int?>("/mainwaybill/update", strValue, 60000, true);
                    if (result.Status == "success")
                    {
                        // Reply code 2 asks the operator to check the data and 3 repeats the
                        // cannot-update text. Any other code counts as success and calls Clear,
                        // which empties the screen for the next main waybill.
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
            catch (Exception err)
            {
                MessageBox.Show(Language.Get("Lang.DoFailed") + err.Message);
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            // Resets the screen to its starting state: rows are removed but the column schema
            // stays, multi-ticket mode switches back on, and all package and overall totals return
            // to zero. Clearing SavePackageNum also means the next scan in bag mode must be a bag
            // again.
            Data.Clear();
            Message = "";
            PackageNum = "";
            Id = null;
            MwbNum = "";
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
        /// Opens the setting dialog. When it closes with a true result, a change notification is
        /// raised under the name IsElectronicBalanceWeight so bindings to that name re-read it; bag
        /// rules and the voice option are picked up on the next SettingValue read.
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
        /// Posts every row of the grid in one batch to /mainwaybill/addBatchItem. Each waybill
        /// number is first checked with VerifyTheDataWaybillNum, and the first one already recorded
        /// as an item stops the save, reports that number and sends nothing.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            if (!string.IsNullOrEmpty(MwbNum))
            {
                // An empty grid returns silently, with no message and no request.
                if (this.Data.Rows.Count == 0)
                {
                    return;
                }
                List<object> list = new List<object>();
                foreach (DataRow item in Data.Rows)
                {
                    string message = VerifyTheDataWaybillNum(item["WaybillNum"].ToString());
                    if (message != "")
                    {
                        IsSuccess = false;
                        Message = message;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        return;
                    }
                    // Each batch entry carries the same main waybill id with that row's own bag
                    // and waybill numbers, so rows from several bags can be saved together.
                    var val = new { id = this.Id.Convert<int?>(), packageNum = item["PackageNum"].ToString().Convert<string>(), waybillNum = item["WaybillNum"].ToString().Convert<string>() };
                    list.Add(val);
                }
                string strValue = JsonConvert.SerializeObject(list);
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addBatchItem", strValue, 60000, true);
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
        /// Exports the items of the current main waybill by querying the database rather than
        /// reading the grid, so rows not yet saved are not included.
        /// </summary>
        public void Export()
        {
            if (string.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }

            // The left joins keep the main waybill row even when it has no items or no service
            // type; in that case the item columns come back empty.
            string strSql = $@"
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
                                         where m.mwb_num = '{EscapeSqlLiteral(MwbNum)}'";
            System.Data.DataTable dataTable = DataRequest.Query(strSql, DataColumnUtils.IsSelectedDefaultFalse);
            if (dataTable == null)
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            // Only the five listed columns are written to the workbook, with localized headers;
            // the other selected columns are left out.
            List<ExcelGridTextColumn> list = new List<ExcelGridTextColumn>();
            list.Add(new ExcelGridTextColumn(Language.Get("Lang.MainWaybill"), "MWB_NUM"));
            list.Add(new ExcelGridTextColumn(Language.Get("Lang.CheckOutDate"), "OUT_DATE"));
            list.Add(new ExcelGridTextColumn(Language.Get("Lang.CheckOutSide"), "OUT_SITE"));
            list.Add(new ExcelGridTextColumn(Language.Get("Lang.BagNumber"), "PACKAGE_NUM"));
            list.Add(new ExcelGridTextColumn(Language.Get("Lang.Number"), "WAYBILL_NUM"));
            ExportUtils.ToExcel(dataTable, list, Language.Get("Lang.CheckOutMainWayBill"));
        }

        /// <summary>
        /// Adds waybill numbers from an Excel file. Multi-ticket mode needs a current bag and
        /// normal mode needs a main waybill number; either failure shows a prompt and requests
        /// focus on the package field.
        /// </summary>
        public void Import()
        {
            string ImportMessage = string.Empty;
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
                // Maps the localized Number column header in the sheet to waybillNum, the column
                // name the loop reads from each imported row.
                Dictionary<string, string> mapping = new Dictionary<string, string>
                {
                    { Language.Get("Lang.Number"), "waybillNum" }
                };
                // The work runs on a BackgroundWorker so the thread that owns the window stays
                // responsive. Rows are added to Data through the application dispatcher because
                // the table is bound to the UI.
                System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += delegate (object sender, System.ComponentModel.DoWorkEventArgs e)
                {
                    try
                    {
                        IsLoading = true;
                        System.Data.DataTable dataTable = ExcelHelper.ExcelToTable(openFileDialog.FileName, mapping);
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            string Num = string.Empty;
                            Dictionary<string, object> SearchData = new Dictionary<string, object>();
                            // A blank cell leaves Num empty, and the lookup below still runs with
                            // that empty value.
                            if (!string.IsNullOrWhiteSpace(dataTable.Rows[i]["waybillNum"].ToString()))
                            {
                                Num = dataTable.Rows[i]["waybillNum"].ToString().Trim();
                            }
                            //扫描
                            string strSQL = $@"
                                             select t.scale_weight,
                                                   t.transfer_num,
                                                   t.waybill_num,
                                                   t.pieces
                                              from t_order t
                                             where t.waybill_num =
                                                   '{EscapeSqlLiteral(Num)}' or t.transfer_num ='{EscapeSqlLiteral(Num)}'";
                            SearchData = DataRequest.QueryDictionary(strSQL, null);
                            if (SearchData != null && SearchData["PIECES"] != null)
                            {
                                // The post uses the untrimmed cell text and the same id and
                                // current bag for every row, so all imported items go into one
                                // bag.
                                var val = new { id = Id, packageNum = PackageNum, waybillNum = dataTable.Rows[i]["waybillNum"] == null ? "" : dataTable.Rows[i]["waybillNum"].ToString() };
                                string strValue = JsonConvert.SerializeObject(val);
                                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", strValue, 60000, true);
                                if (result.Status == "success")
                                {
                                    // Status handling mirrors Query: 100 and 5 add a row, and 5
                                    // also flags every row of that waybill with 3. The other codes
                                    // append a line to ImportMessage instead of stopping the loop.
                                    if (result.Data == 100) //状态正常
                                    {
                                        DataRow dr = this.Data.NewRow();
                                        dr["IsSelected"] = false;
                                        dr["Idx"] = this.Data.Rows.Count + 1;
                                        dr["ID"] = result.Data;
                                        dr["OperatingTime"] = System.DateTime.UtcNow;
                                        dr["WaybillNum"] = dataTable.Rows[i]["waybillNum"] == null ? "" : dataTable.Rows[i]["waybillNum"].ToString();
                                        dr["PackageNum"] = PackageNum;
                                        dr["Pieces"] = SearchData["PIECES"].Convert<int>();
                                        if (SearchData["PIECES"].Convert<int>() == 1)
                                        {
                                            dr["MultiplePieces"] = 1;
                                        }
                                        else
                                        {
                                            dr["MultiplePieces"] = 2;
                                        }
                                        dr["Weight"] = SearchData["SCALE_WEIGHT"].Convert<decimal>();
                                        // Dispatcher.Invoke blocks the worker until the row is
                                        // added on the UI thread, so the Idx for the next imported
                                        // row already counts this one.
                                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Data.Rows.Add(dr)));
                                    }
                                    if (result.Data == 1) //主运单没有找到
                                    {
                                        ImportMessage += $"{Num}{Language.Get("Lang.Speech.CheckOut.MoneyRequired")}\r\n";
                                    }
                                    if (result.Data == 2) //主运单重量超过限重
                                    {
                                        ImportMessage += $"{Num}{Language.Get("Lang.Speech.CheckOut.PassRequired")}\r\n";
                                    }
                                    // Codes 3 and 4 are both reported with the same bagged text.
                                    if (result.Data == 3 || result.Data == 4)  //运单重复
                                    {
                                        ImportMessage += $"{Num}{Language.Get("Lang.Bagged")}\r\n";
                                    }
                                    if (result.Data == 5)
                                    {
                                        DataRow dr = this.Data.NewRow();
                                        dr["IsSelected"] = false;
                                        dr["Idx"] = this.Data.Rows.Count + 1;
                                        dr["ID"] = result.Data;
                                        dr["OperatingTime"] = System.DateTime.UtcNow;
                                        dr["WaybillNum"] = dataTable.Rows[i]["waybillNum"] == null ? "" : dataTable.Rows[i]["waybillNum"].ToString();
                                        dr["PackageNum"] = PackageNum;
                                        dr["Pieces"] = SearchData["PIECES"].Convert<int>();
                                        if (SearchData["PIECES"].Convert<int>() == 1)
                                        {
                                            dr["MultiplePieces"] = 1;
                                        }
                                        else
                                        {
                                            dr["MultiplePieces"] = 2;
                                        }
                                        dr["Weight"] = SearchData["SCALE_WEIGHT"].Convert<decimal>();
                                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Data.Rows.Add(dr);
                                            foreach (DataRow item in Data.Rows)
                                            {
                                                if (item["WaybillNum"].Convert<string>() == Num)
                                                {
                                                    item["MultiplePieces"] = 3;
                                                }
                                            }
                                        }));
                                    }
                                    // Codes 6 and 7 also update the status fields and play the
                                    // voice prompt when IsReadOutVoice is on, then move on to the
                                    // next row with continue.
                                    if (result.Data == 6)
                                    {
                                        if (SettingValue.IsReadOutVoice)
                                        {
                                            IsSuccess = false;
                                            Message = Speech.Setting.CheckOut.ServiceReject;
                                            Speech.SpeakAsync(Speech.Setting.CheckOut.ServiceReject);
                                        }
                                        WaybillNum = "";
                                        IsWaybillnumberFocus = true;
                                        ImportMessage += $"{Num}{Speech.Setting.CheckOut.ServiceReject}\r\n";
                                        continue;
                                    }
                                    if (result.Data == 7)
                                    {
                                        if (SettingValue.IsReadOutVoice)
                                        {
                                            IsSuccess = false;
                                            Message = Language.Get("Lang.CannotBeAdded");
                                            Speech.SpeakAsync(Message);
                                        }
                                        WaybillNum = "";
                                        IsWaybillnumberFocus = true;
                                        ImportMessage += $"{Num}{Language.Get("Lang.CannotBeAdded")}\r\n";
                                        continue;
                                    }
                                }
                                else //保存异常
                                {
                                    // A failed request records the server's message against the
                                    // number and the loop goes on to the next row.
                                    ImportMessage += $"{Num}{result.Message}\r\n";
                                }
                            }
                            else
                            {
                                // Numbers with no matching order in t_order are reported as not
                                // existing, and nothing is posted for them.
                                ImportMessage += $"{Num}{Language.Get("Lang.Alert.NotExist", "Lang.Order")}\r\n";
                            }
                        }
                        // The collected report becomes the worker result. Exceptions are caught
                        // and shown inside this handler, so on failure e.Result stays null and the
                        // completion handler shows no report.
                        e.Result = ImportMessage;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                };
                // Runs once the loop ends, raised back on the thread that started the worker. It
                // shows the report in a text window when there is anything to show, then clears
                // IsLoading, rebinds Data through a copy and recomputes the totals as Query does.
                backgroundWorker.RunWorkerCompleted += delegate (object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
                {
                    if (e.Result != null && !string.IsNullOrWhiteSpace(e.Result.ToString().Trim()))
                    {
                        TextWindow write = new TextWindow();
                        write.TextLanguage = "c#";
                        write.ShowLineNumbers = true;
                        write.Width = 800;
                        write.Height = 500;
                        write.IsEditable = true;
                        // The window shows ImportMessage, the same text that was stored as
                        // e.Result.
                        write.Text = ImportMessage;
                        write.ShowDialog();
                    }
                    IsLoading = false;
                    Data = Data.DefaultView.ToTable();
                    DataView dv = new DataView(Data);
                    System.Data.DataTable dt3 = dv.ToTable(true, "WaybillNum", "PackageNum", "Weight");
                    PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                    PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => i["Weight"].Convert<decimal>()).Sum();
                    PackageWaybillNum = dt3.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();

                    TotalPieces = Data.AsEnumerable().Count();
                    TotalWeight = Data.AsEnumerable().Select(i => i["Weight"].Convert<decimal>()).Sum();
                    // TotalWaybillNum uses the row count of the distinct copy, which equals the
                    // Count that Query and Delete use.
                    TotalWaybillNum = dt3.Rows.Count;
                };
                backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds the template path from the current working directory and the localized template
        /// name, then passes both to ExportUtils.DownloadTemplate.
        /// </summary>
        public void DownloadTemplate()
        {

            string templateName = Language.Get("Lang.BatchImportNumberTemplate");
            string templatePath = Directory.GetCurrentDirectory() + $@"\{Language.Get("Lang.BatchImportNumberTemplate")}";
            ExportUtils.DownloadTemplate(templateName, templatePath);
        }
    }
}
