/*
 * Drives a receiving window for site-forwarding records. The user scans a bag or batch number to
 * load its forwarded items into a grid, then scans waybill numbers to count received pieces, and
 * finally posts the whole grid to the server. ChooseText doubles as the mode flag that switches
 * ScanPackage and Save between bag and batch handling. ScanPackage and Scan query the same join of
 * t_site_forwarding and its items, merge the results into the shared DataTable, and keep the
 * header values (SiteForwardingId, IdAdd, BagNum) that later waybill scans depend on. A bag or
 * batch therefore has to be scanned before waybills can be counted.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// View model bound by a WPF window; every public property raises PropertyChanged through
    /// NotificationObject so the bindings refresh after each scan.
    /// </summary>
    public class SiteForwardingScanReceptionViewModel : NotificationObject
    {
        /// <summary>
        /// Receiver and receiving site are prefilled from Environmental, and Save rejects them if
        /// they hold the 无 placeholder. Commands that need the owning window take it as their
        /// command parameter.
        /// </summary>
        public SiteForwardingScanReceptionViewModel()
        {
            Receive = Environmental.Name;
            ReceiveSite = Environmental.OrganizationName;
            SavaCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            ChooseCommand = new DelegateCommand(Choose);
            ScanPackageNumCommand = new DelegateCommand(ScanPackage);
            ScanWayBillNumberCommand = new DelegateCommand(Scan);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
        }
        /// <summary>
        /// 箱包号
        /// </summary>
        private string _bagNum;
        /// <summary>
        /// 选中行修改主键
        /// </summary>
        private int? _idSave;
        /// <summary>
        /// 新增行主键
        /// </summary>
        private int? _idAdd;

        /// <summary>
        /// Header id of the forwarding record returned by the latest successful scan query; it is
        /// copied into rows created for new waybills.
        /// </summary>
        private int? _siteForwardingId;

        /// <summary>
        /// 数据列表
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// 保存数据
        /// </summary>
        private DataTable _saveData;
        /// <summary>
        /// 实体数据
        /// </summary>
        private Dictionary<string, object> _dic;

        /// <summary>
        /// 扫描单号
        /// </summary>
        private string _scanNumber;
        /// <summary>
        /// 保存扫描单号
        /// </summary>
        private string _saveScanNumber;
        /// <summary>
        /// 运单号焦点
        /// </summary>
        private bool _isWaybillnumberFocus;
        /// <summary>
        /// 箱包号码焦点
        /// </summary>
        private bool _isPackageFocus;
        /// <summary>
        /// 选择文字
        /// </summary>
        private string _chooseText = Language.Get("Lang.BagNumber");
        /// <summary>
        /// 批次号
        /// </summary>
        private string _batchNum;
        /// <summary>
        /// 接收人
        /// </summary>
        private string _receive;
        /// <summary>
        /// 运单号
        /// </summary>
        private string _wayBillNumber;
        /// <summary>
        /// 接收站点
        /// </summary>
        private string _receiveSite;
        /// <summary>
        /// 备注
        /// </summary>
        private string _receiveMemo;
        /// <summary>
        /// 接收时间
        /// </summary>
        private DateTime? _receiveDate;
        /// <summary>
        /// id
        /// </summary>
        private int? _id;

        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand<Window> SavaCommand { get; private set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand DetailedCommand { get; private set; }
        /// <summary>
        /// 切换
        /// </summary>
        public DelegateCommand ChooseCommand { get; private set; }
        /// <summary>
        /// 扫码
        /// </summary>
        public DelegateCommand ScanPackageNumCommand { get; private set; }
        /// <summary>
        /// 扫描运单号
        /// </summary>
        public DelegateCommand ScanWayBillNumberCommand { get; private set; }
        /// <summary>
        /// 增行
        /// </summary>
        public DelegateCommand AddLineCommand { get; private set; }
        /// <summary>
        /// 删行
        /// </summary>
        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// Calls SerializeUtils.Get on every read; this class caches no value.
        /// </summary>
        private OrderInputPreSettingModel SettingValue { get { return SerializeUtils.Get<OrderInputPreSettingModel>(); } }

        /// <summary>
        /// 箱包号
        /// </summary>
        public string BagNum
        {
            // Bag number from the latest successful scan query. Scan refuses to count waybills
            // while it is blank and stamps it on each new row.
            get { return _bagNum; }
            set { _bagNum = value; RaisePropertyChanged("BagNum"); }
        }

        /// <summary>
        /// 选中行修改主键
        /// </summary>
        public int? IdSave
        {
            // Last temporary id given to a new waybill row; the next new row gets an id one lower.
            get { return _idSave; }
            set { _idSave = value; RaisePropertyChanged("IdSave"); }
        }
        /// <summary>
        /// 新增行主键
        /// </summary>
        public int? IdAdd
        {
            // Item id from the latest scan query; it seeds the temporary ids of new waybill rows
            // until IdSave is set.
            get { return _idAdd; }
            set { _idAdd = value; RaisePropertyChanged("IdAdd"); }
        }

        public int? SiteForwardingId
        {
            get { return _siteForwardingId; }
            set { _siteForwardingId = value; RaisePropertyChanged("SiteForwardingId"); }
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        public DataTable SaveData
        {
            get { return _saveData; }
            set { _saveData = value; RaisePropertyChanged("SaveData"); }
        }
        /// <summary>
        /// 实体数据
        /// </summary>
        public Dictionary<string, object> Dic
        {
            get { return _dic; }
            set { _dic = value; RaisePropertyChanged("Dic"); }
        }

        /// <summary>
        /// 扫描单号
        /// </summary>
        public string ScanNumber
        {
            get { return _scanNumber; }
            set { _scanNumber = value; RaisePropertyChanged("ScanNumber"); }
        }
        /// <summary>
        /// 保存扫描单号
        /// </summary>
        public string SaveScanNumber
        {
            // The bag or batch number that was actually queried; in batch mode Save sends it as
            // batchNum.
            get { return _saveScanNumber; }
            set { _saveScanNumber = value; RaisePropertyChanged("ScanNumber"); }
        }
        /// <summary>
        /// 运单号焦点
        /// </summary>
        public bool IsWaybillnumberFocus
        {
            get { return _isWaybillnumberFocus; }
            set { _isWaybillnumberFocus = value; RaisePropertyChanged("IsWaybillnumberFocus"); }
        }
        /// <summary>
        /// 箱包号码焦点
        /// </summary>
        public bool IsPackageFocus
        {
            get { return _isPackageFocus; }
            set { _isPackageFocus = value; RaisePropertyChanged("IsPackageFocus"); }
        }

        /// <summary>
        /// 选择文字
        /// </summary>
        public string ChooseText
        {
            get { return _chooseText; }
            set { _chooseText = value; RaisePropertyChanged("ChooseText"); }
        }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNum
        {
            get { return _batchNum; }
            set { _batchNum = value; RaisePropertyChanged("BatchNum"); }
        }
        /// <summary>
        /// 接收人
        /// </summary>
        public String Receive
        {
            get { return _receive; }
            set { _receive = value; RaisePropertyChanged("Receive"); }
        }
        /// <summary>
        /// 运单号
        /// </summary>
        public String WayBillNumber
        {
            get { return _wayBillNumber; }
            set { _wayBillNumber = value; RaisePropertyChanged("WayBillNumber"); }
        }
        /// <summary>
        /// 接收站点
        /// </summary>
        public string ReceiveSite
        {
            get { return _receiveSite; }
            set { _receiveSite = value; RaisePropertyChanged("ReceiveSite"); }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string ReceiveMemo
        {
            get { return _receiveMemo; }
            set { _receiveMemo = value; RaisePropertyChanged("ReceiveMemo"); }
        }
        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime? ReceiveDate
        {
            get { return _receiveDate; }
            set { _receiveDate = value; RaisePropertyChanged("ReceiveDate"); }
        }
        /// <summary>
        /// id
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Nullable so a three-state select-all box can show an indeterminate state; it starts
        /// unchecked.
        /// </summary>
        private bool? _IsSelectAll = false;
        /// <summary>
        /// 点击全选框，同时将其他行的选中状态修改为一致
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                // A null (indeterminate) value leaves the rows untouched. Only true or false is
                // written into each row's IsSelected column, and nothing happens before a table is
                // loaded.
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow item in DataTable.Rows)
                    {
                        item["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }

        /// <summary>
        /// 选择按钮
        /// </summary>
        public void Choose()
        {
            // Toggles between the two localized labels. Other methods compare ChooseText with
            // Language.Get results, so the label text is the mode: the bag label means bag mode
            // and the batch label means batch mode.
            if (ChooseText == Language.Get("Lang.BagNumber"))
            {
                ChooseText = Language.Get("Lang.BatchNumber");
            }
            else
            {
                ChooseText = Language.Get("Lang.BagNumber");
            }
        }
        /// <summary>
        /// 扫描箱包号
        /// </summary>
        public void ScanPackage()
        {
            // The spoken prompt for an empty scan depends on the mode.
            var Language_ScanPackage = Language.Get("Lang.ScanPackage");
            if (ChooseText == Language.Get("Lang.BatchNumber"))
            {
                Language_ScanPackage = Language.Get("Lang.ScanBatchNum");
            }
            if (string.IsNullOrEmpty(ScanNumber))
            {
                Speech.SpeakAsync(Language_ScanPackage);
            }
            else
            {
                // The first non-empty scan becomes the saved number without asking for
                // confirmation.
                if (string.IsNullOrEmpty(SaveScanNumber))
                {
                    SaveScanNumber = ScanNumber;
                }
                //修改箱包号
                if (SaveScanNumber != ScanNumber)
                {
                    // In batch mode a different batch cannot be loaded while the grid holds rows,
                    // because Save sends only SaveScanNumber as batchNum. The input is cleared and
                    // nothing is queried.
                    if (ChooseText == Language.Get("Lang.BatchNumber"))
                    {
                        if (DataTable.Rows.Count > 0)
                        {
                            MessageBox.Show(Language.Get("Lang.PleaseSaveTheCurrentData"));
                            ScanNumber = string.Empty;
                            return;
                        }
                    }

                    // If the user cancels, SaveScanNumber keeps the earlier number, so the query
                    // below reloads the earlier bag or batch and not the new scan.
                    var res = MessageBox.Show(Language.Get("Lang.UpdatePackage"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (res == MessageBoxResult.OK)
                    {
                        SaveScanNumber = ScanNumber;
                    }
                }
                var where = "";
                // Single quotes are doubled before the value goes into the SQL literal, so O'B
                // becomes O''B.
                var escapedScanNumber = SaveScanNumber == null ? null : SaveScanNumber.Replace("'", "''");
                //批次号
                if (ChooseText == Language.Get("Lang.BatchNumber"))
                {
                    where = string.Format("t.batch_num='{0}'", escapedScanNumber);
                }
                else//箱包号
                {
                    where = string.Format("i.bag_num='{0}'", escapedScanNumber);
                }
                // Only headers with send_status 2 match. The left join yields one row per item, or
                // one row with null item columns for a header that has no items.
                var sql = string.Format(
                                            @"
                                                select 
                                                    t.id site_forwarding_id,
                                                    i.id,
                                                    i.bag_num,
                                                    i.waybill_num,
                                                    i.send_pieces,
                                                    i.receive_pieces
                                                  from t_site_forwarding t
                                                  left join t_site_forwarding_item i
                                                    on t.bag_num = i.bag_num
                                                 where t.send_status=2 and {0}", where);

                // The same SQL runs twice. Query fills the grid rows with an IsSelected column
                // that defaults to false, and QueryDictionary supplies the header values kept in
                // the properties.
                SaveData = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                var pairs = DataRequest.QueryDictionary(sql);
                SiteForwardingId = Converter.Convert<int?>(pairs["SITE_FORWARDING_ID"]);
                IdAdd = Converter.Convert<int?>(pairs["ID"]);
                BagNum = Converter.Convert<string>(pairs["BAG_NUM"]);
                // No match: the result is announced, both scan numbers are cleared so the next
                // scan counts as fresh, and focus returns to the bag box.
                if (SaveData.Rows.Count == 0)
                {
                    Speech.SpeakAsync(Language.Get("Lang.Alert.NotExist", ChooseText));
                    ScanNumber = string.Empty;
                    SaveScanNumber = string.Empty;
                    IsPackageFocus = true;
                }
                else
                {
                    // Later scans append to the existing grid; the first successful scan adopts
                    // the query table itself.
                    if (DataTable != null)
                    {
                        // Compares against BagNum, the bag number of the first loaded row, so a
                        // repeat scan of the same bag or batch is recognised.
                        var list = DataTable.AsEnumerable().Where(i => i["BAG_NUM"].ToString() == BagNum).ToList();
                        //箱包号存在判断
                        if (list.Count > 0)
                        {
                            Speech.SpeakAsync(Language.Get("Lang.Alert.Existed", "Lang.BagNumber"));
                            ScanNumber = string.Empty;
                            IsPackageFocus = true;
                            return;
                        }
                        // Rows are copied by value through ItemArray, because a DataRow can belong
                        // to only one table.
                        foreach (DataRow item in SaveData.Rows)
                        {
                            DataTable.Rows.Add(item.ItemArray);
                        }
                    }
                    else
                    {
                        DataTable = SaveData;
                    }
                    Speech.SpeakAsync(Speech.Setting.Forward.InputSuccess);
                    // Focus moves to the waybill box so the next scans count pieces.
                    IsWaybillnumberFocus = true;
                }

            }
        }

        /// <summary>
        /// 扫描运单号
        /// </summary>
        public void Scan()
        {
            // An empty scan only triggers a spoken prompt.
            if (string.IsNullOrEmpty(WayBillNumber))
            {
                WayBillNumber = "";
                Speech.SpeakAsync(Language.Get("Lang.PleaseScanningBarcode"));
            }
            else
            {
                // ReturnNo may supply a replacement number; an empty result keeps the scanned
                // text.
                var returnNo = WaybillNumberRule.ReturnNo(WayBillNumber);
                if (!string.IsNullOrEmpty(returnNo))
                {
                    WayBillNumber = returnNo;
                }

                // 查询是否存在该运单信息
                var sql = string.Format(
                  @"
                                                select 
                                                    t.id site_forwarding_id,
                                                    i.id,
                                                    i.bag_num,
                                                    i.waybill_num,
                                                    i.send_pieces,
                                                    i.receive_pieces
                                                  from t_site_forwarding t
                                                  left join t_site_forwarding_item i
                                                    on t.bag_num = i.bag_num
                                                 where t.send_status=2 and i.bag_num='{0}'", WayBillNumber.Replace("'", "''"));
                // The scanned value is first looked up as a bag number. Scanning a bag label in
                // the waybill box therefore loads that bag as ScanPackage does, but without the
                // confirmation and batch checks.
                SaveData = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                if (SaveData.Rows.Count > 0)
                {
                    var pairs = DataRequest.QueryDictionary(sql);
                    SiteForwardingId = Converter.Convert<int?>(pairs["SITE_FORWARDING_ID"]);
                    IdAdd = Converter.Convert<int?>(pairs["ID"]);
                    BagNum = Converter.Convert<string>(pairs["BAG_NUM"]);

                    // A bag already in the grid is announced and the box cleared. Unlike
                    // ScanPackage there is no early return, but no further step follows.
                    if (DataTable != null)
                    {
                        var list = DataTable.AsEnumerable().Where(i => i["BAG_NUM"].ToString() == BagNum).ToList();
                        //箱包号存在判断
                        if (list.Count > 0)
                        {
                            Speech.SpeakAsync(Language.Get("Lang.Alert.Existed", "Lang.BagNumber"));
                            WayBillNumber = string.Empty;
                        }
                        else
                        {
                            foreach (DataRow item in SaveData.Rows)
                            {
                                DataTable.Rows.Add(item.ItemArray);
                            }
                            Speech.SpeakAsync(Speech.Setting.Forward.InputSuccess);
                            WayBillNumber = "";
                        }
                    }
                    else
                    {
                        DataTable = SaveData;
                        Speech.SpeakAsync(Speech.Setting.Forward.InputSuccess);
                        WayBillNumber = "";
                    }
                }
                else if (string.IsNullOrWhiteSpace(BagNum))
                {
                    Speech.SpeakAsync(Language.Get("Lang.ScanPackage"));
                    WayBillNumber = "";
                }
                else
                {
                    try
                    {
                        // Finds rows of the current bag that carry this waybill. Their IDs decide
                        // between counting on an existing row and adding a new one.
                        var IdString = new List<string>();
                        if (DataTable != null)
                        {
                            IdString = DataTable.AsEnumerable().Where(i => i["WAYBILL_NUM"].ToString() == WayBillNumber && i["BAG_NUM"].ToString() == BagNum).Select(i =>
                            {
                                return i["ID"].ToString();
                            }).ToList();
                        }

                        // If several rows match, only rows whose ID equals the first match's ID
                        // are incremented.
                        if (IdString != null && IdString.Count > 0)
                        {
                            foreach (DataRow item in DataTable.Rows)
                            {
                                if (Converter.Convert<int?>(item["ID"]) == Converter.Convert<int?>(IdString[0]))
                                {
                                    // These two steps first turn a null count into 0 and then add
                                    // one. A null count becomes 1, and 2 becomes 3.
                                    item["RECEIVE_PIECES"] = Converter.Convert<int?>(item["RECEIVE_PIECES"]) == null ? 0 : Converter.Convert<int?>(item["RECEIVE_PIECES"]);
                                    item["RECEIVE_PIECES"] = Converter.Convert<int?>(item["RECEIVE_PIECES"]) == null ? 1 : Converter.Convert<int?>(item["RECEIVE_PIECES"]) + 1;
                                }
                            }
                        }
                        else
                        {
                            // A waybill not yet in the bag gets a new row. SEND_PIECES 0 and
                            // RECEIVE_PIECES 1 mark it as unmatched when saved.
                            DataRow dataRow = DataTable.NewRow();
                            dataRow["SITE_FORWARDING_ID"] = SiteForwardingId;
                            int? Id = null;
                            // Temporary ids count down from the loaded item id. With IdAdd 120,
                            // the first new row gets 119 and IdSave becomes 119, so the next one
                            // gets 118.
                            Id = IdSave == null ? IdAdd - 1 : IdSave - 1;
                            dataRow["ID"] = Id;
                            dataRow["BAG_NUM"] = BagNum;
                            dataRow["WAYBILL_NUM"] = WayBillNumber;
                            dataRow["SEND_PIECES"] = 0;
                            dataRow["RECEIVE_PIECES"] = 1;
                            DataTable.Rows.Add(dataRow);
                            IdSave = Converter.Convert<int?>(Id);
                        }
                        // Any success path announces input success and clears the box for the next
                        // scan.
                        Speech.SpeakAsync(Speech.Setting.Forward.InputSuccess);
                        WayBillNumber = "";
                    }
                    catch (Exception ex)
                    {
                        var str = ex.Message;
                    }

                }

            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win)
        {
            // Nothing is posted when the grid is missing or empty.
            if (DataTable == null || DataTable.Rows.Count == 0)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            var param = new SiteForwardingEditViewModel.SiteForwardingUpdateParam();
            // batchNum is set only in batch mode; in bag mode it keeps its default.
            if (ChooseText == Language.Get("Lang.BatchNumber"))
            {
                param.batchNum = SaveScanNumber;
            }
            // The header id comes from the first row, so all rows are assumed to belong to one
            // forwarding record.
            param.id = Converter.Convert<int?>(DataTable.Rows[0]["SITE_FORWARDING_ID"]);
            param.receiveSite = ReceiveSite;
            param.receiver = Receive;
            param.receiveMemo = ReceiveMemo;
            // This window always sends receiveStatus 2.
            param.receiveStatus = 2;
            if (DataTable != null)
            {
                var list = new List<SiteForwardingItem>();
                foreach (DataRow item in DataTable.Rows)
                {
                    var p = new SiteForwardingItem();
                    p.id = Converter.Convert<int?>(item["ID"]);
                    p.bagNum = Converter.Convert<string>(item["BAG_NUM"]);
                    p.waybillNum = Converter.Convert<string>(item["WAYBILL_NUM"]);
                    p.sendPieces = Converter.Convert<int?>(item["SEND_PIECES"]);
                    p.receivePieces = Converter.Convert<int?>(item["RECEIVE_PIECES"]);
                    // Equal sent and received counts (both null included) give match 1, otherwise
                    // 2. Sent 3 and received 3 gives 1; sent 0 and received 1 gives 2.
                    if (Converter.Convert<int?>(item["SEND_PIECES"]) == Converter.Convert<int?>(item["RECEIVE_PIECES"]))
                    {
                        p.match = 1; //匹配：1匹配；2不匹配
                    }
                    else
                    {
                        p.match = 2; //匹配：1匹配；2不匹配
                    }
                    list.Add(p);
                }
                param.siteForwardingItems = list;
                // Checked after the items are built but before any request is made; the
                // placeholder 无 blocks the save.
                if (param.receiveSite == "无")
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ReceivingSite"));
                    return;
                }
                if (param.receiver == "无")
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Receiver"));
                    return;
                }
            }

            try
            {
                var json = JsonConvert.SerializeObject(param);

                // Posts the serialized parameters to /siteForwarding/update with a 60000 timeout
                // argument. Only Status "success" counts as saved; any other status shows the
                // server message.
                Result<int?> res = DataRequest.Post<int?>("/siteForwarding/update", json, 60000);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult on a window shown with ShowDialog closes it and returns
                    // true to the caller.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + res.Message);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from serialization or the request are shown and not rethrown, so the
                // window stays open with its rows intact.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close(Window win)
        {
            // Closes the window without posting anything.
            win.Close();
        }
        /// <summary>
        /// 增行
        /// </summary>
        public void AddLine()
        {
            // Does nothing before a table is loaded. The blank row has no ID or counts, and Save
            // converts its empty cells like any others.
            if (DataTable == null)
            {
                return;
            }
            DataRow dataRow = DataTable.NewRow();
            DataTable.Rows.Add(dataRow);
        }
        /// <summary>
        /// 删行
        /// </summary>
        public void DeleteLine()
        {
            // Selected rows are collected first and removed afterwards, because removing from Rows
            // inside its own foreach would break the enumeration.
            var tempList = new List<DataRow>();
            foreach (DataRow item in DataTable.Rows)
            {
                // Each row's IsSelected value is compared with the string "True" through Equals.
                if (item["IsSelected"].Equals("True"))
                {
                    tempList.Add(item);
                }
            }
            foreach (DataRow item in tempList)
            {
                DataTable.Rows.Remove(item);
            }
        }
    }
}
