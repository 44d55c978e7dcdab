/*
 * Drives a scan window that groups waybills into bags for a site-to-site forwarding and then posts
 * the result. Scan takes each scanned code and first tries to recognise it as a bag, through the
 * regex rules or the bag list of type "Site" in the saved settings. Otherwise Scan files the code
 * as a waybill under the current bag in DataTable, and counts repeat scans as extra pieces.
 * ScanPackage confirms a bag typed into BagNum, while AddLine and DeleteLine edit grid rows by
 * hand. Save turns every row, plus the sender, sites, memo and batch number, into one JSON
 * request, and spoken prompts and message boxes report each outcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Models;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using TMS.Client.Views;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Holds the header fields and the scanned rows for one forwarding. Its state persists between
    /// scans, so the bag chosen by one scan applies to every waybill scanned after it.
    /// </summary>
    public class SiteForwardingScanBagViewModel : NotificationObject
    {
        #region 变量

        /// <summary>
        /// Grid rows have the columns IsSelected, BagNum, WaybillNum, Pieces and Idx, set up in the
        /// constructor.
        /// </summary>
        private DataTable _dataTable;
        private bool _isWaybillnumberFocus;
        private string _wayBillNumber;
        private string _batchNum;
        private string _sender;
        private string _sendSite;
        private string _receiveSite;
        /// <summary>
        /// The bag that new waybill rows are filed under. Scan and ScanPackage both write it, and
        /// Scan reads it when matching and adding rows.
        /// </summary>
        private string _savePackageNum;
        private string _bagNum;
        private string _sendMemo;
        /// <summary>
        /// Only the regex branch of Scan sets this; a bag matched from the bag list updates BagNum
        /// and SavePackageNum but leaves it unchanged.
        /// </summary>
        private string _currentBag;
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand BatchNumCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand ScanPackageNumCommand { get; private set; }
        public DelegateCommand ScanWayBillNumberCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// Every read calls SerializeUtils.Get again, so the several reads inside one Scan each
        /// fetch the settings anew instead of sharing one snapshot.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get { return SerializeUtils.Get<OrderInputPreSettingModel>(); }
        }

        #endregion

        #region 属性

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
        /// Scan and ScanPackage set this to true after a successful scan so that the view can
        /// return focus to the waybill input.
        /// </summary>
        public bool IsWaybillnumberFocus
        {
            get { return _isWaybillnumberFocus; }
            set
            {
                _isWaybillnumberFocus = value;
                RaisePropertyChanged("IsWaybillnumberFocus");
            }
        }

        public string WayBillNumber
        {
            get { return _wayBillNumber; }
            set
            {
                _wayBillNumber = value;
                RaisePropertyChanged("WayBillNumber");
            }
        }

        public string BatchNum
        {
            get { return _batchNum; }
            set
            {
                _batchNum = value;
                RaisePropertyChanged("BatchNum");
            }
        }

        public string Sender
        {
            get { return _sender; }
            set
            {
                _sender = value;
                RaisePropertyChanged("Sender");
            }
        }

        public string SendSite
        {
            get { return _sendSite; }
            set
            {
                _sendSite = value;
                RaisePropertyChanged("SendSite");
            }
        }

        public string ReceiveSite
        {
            get { return _receiveSite; }
            set
            {
                _receiveSite = value;
                RaisePropertyChanged("ReceiveSite");
            }
        }

        public string SavePackageNum
        {
            get { return _savePackageNum; }
            set
            {
                _savePackageNum = value;
                RaisePropertyChanged("SavePackageNum");
            }
        }

        public string BagNum
        {
            get { return _bagNum; }
            set
            {
                _bagNum = value;
                RaisePropertyChanged("BagNum");
            }
        }

        public string SendMemo
        {
            get { return _sendMemo; }
            set
            {
                _sendMemo = value;
                RaisePropertyChanged("SendMemo");
            }
        }

        public string CurrentBag
        {
            get { return _currentBag; }
            set
            {
                _currentBag = value;
                RaisePropertyChanged(nameof(CurrentBag));
            }
        }
        #endregion

        /// <summary>
        /// Fills the sender and sending site from Environmental, so the user only has to pick the
        /// receiving site. Save rejects either field if it equals the localized "Lang.None" text.
        /// </summary>
        public SiteForwardingScanBagViewModel()
        {
            Sender = Environmental.Name;
            SendSite = Environmental.OrganizationName;

            //初始化表格结构
            DataTable = new DataTable();
            DataTable.Columns.Add("IsSelected", typeof(bool));
            DataTable.Columns.Add("BagNum", typeof(string));
            DataTable.Columns.Add("WaybillNum", typeof(string));
            DataTable.Columns.Add("Pieces", typeof(int));
            DataTable.Columns.Add("Idx", typeof(int));

            SaveCommand = new DelegateCommand<Window>(Save);
            BatchNumCommand = new DelegateCommand(BatchNumLeftClick);
            CloseCommand = new DelegateCommand<Window>(Close);
            ScanPackageNumCommand = new DelegateCommand(ScanPackage);
            ScanWayBillNumberCommand = new DelegateCommand(Scan);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            // Called here so that a batch number already exists when the window opens.
            BatchNumLeftClick();
        }

        #region ScanPackage
        /// <summary>
        /// Confirms the bag in BagNum as the one that later waybills go under; an empty BagNum only
        /// gets a spoken prompt.
        /// </summary>
        public void ScanPackage()
        {
            if (string.IsNullOrEmpty(BagNum))
            {
                Speech.SpeakAsync(Language.Get("Lang.ScanPackage"));
                return;
            }
            // On the first bag this makes the two values equal, so control falls into the else
            // branch below and succeeds without a dialog.
            if (string.IsNullOrEmpty(SavePackageNum))
            {
                SavePackageNum = BagNum;
            }
            // For example, with SavePackageNum "B1" and BagNum "B2", OK switches later rows to B2,
            // while Cancel leaves B1 in force and gives no spoken feedback.
            if (SavePackageNum != BagNum)
            {
                var resulte = MessageBox.Show(Language.Get("Lang.UpdatePackage"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (resulte == MessageBoxResult.OK)
                {
                    SavePackageNum = BagNum;
                    Speech.SpeakAsync(Language.Get("Lang.ScanSuccess"));
                    IsWaybillnumberFocus = true;
                    return;
                }
            }
            else
            {
                SavePackageNum = BagNum;
                Speech.SpeakAsync(Language.Get("Lang.ScanSuccess"));
                IsWaybillnumberFocus = true;
                return;
            }
        }
        #endregion

        #region Scan
        /// <summary>
        /// Scan
        /// </summary>
        public void Scan()
        {
            // An empty scan only gets a spoken failure message; nothing else changes.
            if (string.IsNullOrEmpty(WayBillNumber))
            {
                WayBillNumber = "";
                Speech.SpeakAsync(Language.Get("Lang.ScanFailed"));
                return;
            }

            // If the rule yields an empty result, the raw scanned text is kept and used as is.
            string number = WaybillNumberRule.ReturnNo(WayBillNumber);

            if (!string.IsNullOrEmpty(number))
            {
                WayBillNumber = number;
            }
            try
            {
                // Any exception in this block shows the settings message. That includes a BagRule
                // that is not a valid regex, because the Regex constructor throws for a bad
                // pattern.
                if (SettingValue.BagNumData == null && SettingValue.BagRuleData == null)
                {
                    Speech.SpeakAsync(Language.Get("Lang.BagDoesNotExist"));
                    WayBillNumber = "";
                    return;
                }
                else
                {
                    if (SettingValue.BagRuleData != null)
                    {
                        // Bag patterns are tried whenever BagRuleData is present, whether or not
                        // the bag list has rows.
                        foreach (DataRow item in SettingValue.BagRuleData.Rows)
                        {
                            var rule = Converter.Convert<string>(item["BagRule"]);
                            if (!string.IsNullOrWhiteSpace(rule))
                            {
                                // IsMatch is not anchored, so a pattern matches any input that
                                // merely contains it unless the rule itself uses ^ and $.
                                var reg = new System.Text.RegularExpressions.Regex(rule);
                                if (reg.IsMatch(WayBillNumber.ToString().Trim()))
                                {
                                    BagNum = WayBillNumber;
                                    CurrentBag = WayBillNumber;
                                    // A matched bag becomes the current bag at once, with no
                                    // confirmation, unlike a change made through ScanPackage.
                                    SavePackageNum = WayBillNumber;
                                    Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                                    WayBillNumber = "";
                                    return;
                                }
                            }
                        }
                    }
                    // Checked only after no rule matched. An entry here counts only if its BagNum
                    // equals the trimmed input exactly and its BagType is "Site".
                    if (SettingValue.BagNumData != null && SettingValue.BagNumData.Rows.Count > 0)
                    {
                        var bagMatchs = SettingValue.BagNumData.AsEnumerable().Where(i => i["BagNum"].ToString() == WayBillNumber.ToString().Trim() && i["BagType"].ToString() == "Site")
                            .ToList();

                        if (bagMatchs.Count > 0)
                        {
                            BagNum = WayBillNumber;
                            SavePackageNum = WayBillNumber;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                            WayBillNumber = "";
                            return;
                        }
                    }
                    // The code was not a bag. With no current bag yet, a waybill has nowhere to
                    // go, so the scan is dropped with a prompt to scan a bag first.
                    if (string.IsNullOrWhiteSpace(BagNum))
                    {
                        Speech.SpeakAsync(Language.Get("Lang.ScanPackage"));
                        WayBillNumber = "";
                        return;
                    }
                }
            }
            catch
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckSetting"));
                return;
            }

            try
            {
                // A row is the same item only if both the waybill and the current bag match. For
                // example, W9 scanned twice under B1 gives one row with Pieces 2, but W9 under B2
                // gets a row of its own.
                var dataSetCombine = DataTable.AsEnumerable().Where(e => e["WaybillNum"].ToString() == WayBillNumber && e["BagNum"].ToString() == SavePackageNum)
                        .Select(e => e["Idx"].ToString()).ToList();
                if (dataSetCombine != null && dataSetCombine.Count > 0)
                {
                    var DataId = dataSetCombine[0];
                    foreach (DataRow i in DataTable.Rows)
                    {
                        // The match is found by waybill and bag, the same key as the lookup above,
                        // because Idx is Rows.Count + 1 at insert time, which can repeat after
                        // DeleteLine removes rows (three rows, delete row 2, the next row gets Idx
                        // 3 again).
                        if (i["WaybillNum"].ToString() == WayBillNumber && i["BagNum"].ToString() == SavePackageNum)
                        {
                            // If Converter returns null for this cell, the lifted int? addition
                            // also gives null, so the count does not go up.
                            i["Pieces"] = Converter.Convert<int?>(i["Pieces"]) + 1;
                        }
                    }
                    Speech.SpeakAsync(Language.Get("Lang.ScanSuccess"));
                    WayBillNumber = "";
                    IsWaybillnumberFocus = true;
                }
                else
                {
                    // The first scan of this waybill in this bag starts at one piece.
                    DataRow dpNew = DataTable.NewRow();
                    dpNew["IsSelected"] = false;
                    dpNew["BagNum"] = this.SavePackageNum;
                    dpNew["WaybillNum"] = WayBillNumber;
                    dpNew["Pieces"] = 1;
                    dpNew["Idx"] = DataTable.Rows.Count + 1;
                    DataTable.Rows.Add(dpNew);
                    Speech.SpeakAsync(Language.Get("Lang.ScanSuccess"));
                    WayBillNumber = "";
                    IsWaybillnumberFocus = true;
                }
            }
            catch (Exception ex)
            {
                string er = ex.Message;
            }

        }
        #endregion

        #region Save
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            // Every grid row is sent as an item, including blank rows from AddLine.
            var data = new SiteForwardingEditViewModel.SiteForwardingUpdateParam();
            data.batchNum = this.BatchNum;
            data.sender = this.Sender;
            data.sendSite = this.SendSite;
            data.receiveSite = this.ReceiveSite;
            data.sendMemo = this.SendMemo;

            if (DataTable != null)
            {
                List<SiteForwardingItem> list = new List<SiteForwardingItem>();
                foreach (DataRow item in DataTable.Rows)
                {
                    var rItem = new SiteForwardingItem();
                    rItem.bagNum = Converter.Convert<string>(item["BagNum"]);
                    rItem.waybillNum = Converter.Convert<string>(item["WaybillNum"]);
                    rItem.sendPieces = Converter.Convert<int?>(item["Pieces"]);
                    list.Add(rItem);
                }

                data.siteForwardingItems = list;
            }

            // Checked after the items list is built, so an empty grid stops the request before any
            // validation of the header fields.
            if (DataTable.Rows.Count == 0)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }

            // Each check compares against the localized "Lang.None" text, so the test depends on
            // the current language resource.
            if (data.sender == Language.Get("Lang.None"))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Sendering"));
                return;
            }
            if (data.sendSite == Language.Get("Lang.None"))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.SendingSite"));
                return;
            }

            if (data.receiveSite == Language.Get("Lang.None"))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ReceivingSite"));
                return;

            }

            try
            {
                var json = JsonConvert.SerializeObject(data);
                // The call blocks the UI thread until it returns, and any exception it throws is
                // shown as its message in the catch below.
                var result = DataRequest.Post<int?>("/siteForwarding/add", json, 60000, true);

                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult closes a WPF window that was opened with ShowDialog, so
                    // a successful save also closes the window.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        #endregion

        #region 批次号
        public void BatchNumLeftClick()
        {
            // Gives a 14-digit timestamp, e.g. 20240131083015 for 08:30:15; two calls within the
            // same second produce the same number.
            this.BatchNum = DateTime.Now.ToString("yyyyMMddHHmmss");
        }
        #endregion

        #region Close
        /// <summary>
        /// Close
        /// </summary>
        /// <param name="win"></param>
        public void Close(Window win)
        {
            // Closes without saving and without any prompt about scanned rows.
            win.Close();
        }
        #endregion

        #region 增加行、删除行
        public void AddLine()
        {
            // The new row has only IsSelected set, so its other cells stay DBNull until the user
            // edits them.
            var r = DataTable.NewRow();
            r["IsSelected"] = false;
            DataTable.Rows.Add(r);
            // Replacing the table with a copy through the property raises DataTable change
            // notification, so bound views rebind to the new table object.
            this.DataTable = DataTable.DefaultView.ToTable();
        }

        public void DeleteLine()
        {
            // Selected rows are collected first because removing from DataTable.Rows inside the
            // foreach that walks it would throw as the collection changes.
            List<DataRow> rows = new List<DataRow>();

            foreach (DataRow item in DataTable.Rows)
            {
                // Equals(true) is false for DBNull, so rows whose checkbox was never set are kept.
                if (item["IsSelected"].Equals(true))
                    rows.Add(item);
            }

            // The Idx values of the rows left behind are not renumbered.
            foreach (var r in rows)
            {
                DataTable.Rows.Remove(r);
            }
        }
        #endregion
    }

}
