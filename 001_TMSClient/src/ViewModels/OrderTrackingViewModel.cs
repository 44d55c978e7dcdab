/*
 * View model for a screen that shows one order's tracking events and lets the user add, edit,
 * delete and look up those events. Query loads the order header from t_order and its event rows
 * from t_tracking_item into Data, using Id, so Id must be set before Query runs. The edit fields
 * (Time, Location, StandardInfo, LocalInfo, TrackingStatus, Memo) are filled by Select from the
 * chosen Row, by Track from a picker dialog, or by SelectTrackingEnter from a code lookup. Add and
 * update post those fields as JSON, then reload with Query and reset with Clear. Every command
 * reports results and exceptions through message boxes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.ViewModels.WIN;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class OrderTrackingViewModel : NotificationObject
    {
        /// <summary>
        /// Backing field for IsDisplayM; it holds whether the user has the W_OrderTracking
        /// permission.
        /// </summary>
        private bool _isDisplayM;
        /// <summary>
        /// Bound to Query, which loads the screen's data; unlike the other commands its setter is
        /// public.
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }
        public OrderTrackingViewModel()
        {
            // The permission is checked once, at construction, so OrderTrackingAuth does not
            // follow later permission changes.
            this.IsDisplayM = UserPermition.HasPermition("W_OrderTracking");
            if (IsDisplayM)
            {
                // The strings match WPF Visibility names, so a binding can show or hide the action
                // buttons with them.
                OrderTrackingAuth = "Visible";
            }
            else
            {
                OrderTrackingAuth = "Collapsed";
            }
            //查询命令
            this.QueryCommand = new DelegateCommand(Query);
            // Each of the two lists gets its own DynamicDataProvider instance.
            this.DataTrackingConfig = new DynamicDataProvider().TrackingConfig;
            // SaveDataTrackingConfig keeps the full event list that SelectTrackingSetting
            // searches, while DataTrackingConfig is replaced by each search result.
            this.SaveDataTrackingConfig = new DynamicDataProvider().TrackingConfig;
            //绑定命令
            this.SelectTrackingSettingCommand = new DelegateCommand(this.SelectTrackingSetting);
            this.AddCommand = new DelegateCommand(this.Add);
            this.UpdateCommand = new DelegateCommand(this.update);
            this.SelectCommand = new DelegateCommand(this.Select);
            this.ClearCommand = new DelegateCommand(this.Clear);
            this.DeleteCommand = new DelegateCommand(this.Delete);
            this.ViewMessageCommand = new DelegateCommand(this.ViewMessage);
            this.GrabInformationCommand = new DelegateCommand(this.GrabInformation);
            this.RefreshCommand = new DelegateCommand(this.Refresh);
            this.TrackCommand = new DelegateCommand(this.Track);
            this.TimeCommand = new DelegateCommand(this.SelectTime);

            DateTime t;
            // Formatting to minutes and parsing back drops seconds and fractions, so 14:35:27.480
            // becomes 14:35:00 as the default event time.
            string time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (DateTime.TryParse(time, out t))
            {
                Time = t;
            }
            // This command is created after Time is set, unlike the others.
            this.SelectTrackingEnterCommand = new DelegateCommand(this.SelectTrackingEnter);
        }
        ///<summary>
        ///判断跟踪类型
        /// </summary>
        private void SelectTrackingEnter()
        {
            // Looks up the event configuration row whose code equals TrackCode and copies its
            // status, NAME and ALIAS into the edit fields. The lookup failing, or a missing
            // column, ends up in the message box below.
            try
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                List<Object> paramList = new List<Object>();
                // The ? placeholder takes TrackCode from paramList, so the code is never pasted
                // into the SQL text.
                string sql = string.Format(@"select t.id, t.code, t.name, t.alias, t.tracking_status
    from t_tracking_config t
   where code =?");
                paramList.Add(TrackCode);
                data = DataRequest.QueryDictionary(sql, paramList.ToArray(), true);
                // NAME fills LocalInfo and ALIAS fills StandardInfo, in the same way Track fills
                // them from the picker.
                this.TrackingStatus = Converter.Convert<string>(data["TRACKING_STATUS"]);
                this.LocalInfo = Converter.Convert<string>(data["NAME"]);
                this.StandardInfo = Converter.Convert<string>(data["ALIAS"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///打开选择框
        /// </summary>
        public void Track()
        {
            // Shows the event picker modally; the fields change only when the dialog returns true,
            // so cancelling leaves them as they were.
            TrackSelectedWindow win = new TrackSelectedWindow();
            var res = win.ShowDialog();
            if (res == true)
            {
                this.TrackingStatus = (win.DataContext as TrackSelectedViewModel).TrackingStatus;
                this.LocalInfo = (win.DataContext as TrackSelectedViewModel).LocalInfo;
                this.StandardInfo = (win.DataContext as TrackSelectedViewModel).StandardInfo;
                // TrackCode comes from the CODE column of the picked row, so a later
                // SelectTrackingEnter looks up this same event.
                TrackCode = (win.DataContext as TrackSelectedViewModel).DataRow["CODE"].ToString();
            }
        }
        /// <summary>
        /// Resets Time to the current minute, truncated the same way as in the constructor.
        /// </summary>
        public void SelectTime()
        {
            DateTime t;
            string time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (DateTime.TryParse(time, out t))
            {
                Time = t;
            }
        }
        #region Properties

        /// <summary>
        /// Bound to the search drop-down; SelectTrackingSetting opens it after filtering.
        /// </summary>
        private bool _isDropDownOpen = false;//是否打开下拉框
        ///<summary>
        ///是否出方法按钮
        /// </summary>
        public bool IsDisplayM
        {
            get { return this._isDisplayM; }
            set
            {
                this._isDisplayM = value;
                this.RaisePropertyChanged("IsDisplayM");
            }
        }
        ///<summary>
        ///方法按钮权限
        /// </summary>
        private string _orderTrackingAuth;
        public string OrderTrackingAuth
        {
            get { return this._orderTrackingAuth; }
            set
            {
                this._orderTrackingAuth = value;
                this.RaisePropertyChanged("OrderTrackingAuth");
            }
        }
        ///<summary>
        ///是否打开下拉
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }
        ///<summary>
        /// 备份的事件
        ///</summary>
        private List<StringEntry> _saveDataTrackingConfig;
        /// <summary>
        /// Full list of configured events. SelectTrackingSetting never changes it and only reads it
        /// to rebuild the filtered list.
        /// </summary>
        public List<StringEntry> SaveDataTrackingConfig
        {
            get
            {
                return _saveDataTrackingConfig;
            }
            set
            {
                _saveDataTrackingConfig = value;
                this.RaisePropertyChanged("SaveDataTrackingConfig");
            }
        }
        ///<summary>
        /// 查询出来的事件
        ///</summary>
        private List<StringEntry> _dataTrackingConfig;
        /// <summary>
        /// Items currently offered in the drop-down: either the full list or the last filter
        /// result.
        /// </summary>
        public List<StringEntry> DataTrackingConfig
        {
            get
            {
                return _dataTrackingConfig;
            }
            set
            {
                _dataTrackingConfig = value;
                this.RaisePropertyChanged("DataTrackingConfig");
            }
        }
        ///<summary>
        ///用于比较官网的时间
        /// </summary>
        private DateTime? _compareDate;
        public DateTime? CompareDate
        {
            get { return _compareDate; }
            set
            {
                _compareDate = value;
                this.RaisePropertyChanged("CompareDate");
            }
        }
        private int? _id;
        /// <summary>
        /// Order key. Query puts it into both SQL statements, and Add and update send it as
        /// orderId. Those two refuse to post when it is null.
        /// </summary>
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public DelegateCommand SelectTrackingSettingCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand SelectCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        private DataTable _data;
        /// <summary>
        /// Event rows from Query. Delete reads its IsSelected and ID columns, and update and Select
        /// read its columns through Row.
        /// </summary>
        public DataTable Data
        {
            get { return this._data; }
            set
            {
                this._data = value;
                this.RaisePropertyChanged("Data");
            }
        }
        private DataRowView _row;
        /// <summary>
        /// The grid row chosen by the user. Select copies it into the edit fields, and update takes
        /// the record id from its ID column.
        /// </summary>
        public DataRowView Row
        {
            get { return this._row; }
            set
            {
                this._row = value;
                this.RaisePropertyChanged("Row");
            }
        }
        /// <summary>
        /// 运单号
        /// </summary>
        private string _waybillNum;
        /// <summary>
        /// Set by Query from the order. ViewMessage and GrabInformation use it to find logs and
        /// request tracking.
        /// </summary>
        public string WaybillNum
        {
            get
            {
                return _waybillNum;
            }
            set
            {
                _waybillNum = value;
                this.RaisePropertyChanged("WaybillNum");
            }
        }
        /// <summary>
        /// 转单号
        /// </summary>
        private string _transferNum;
        public string TransferNum
        {
            get
            {
                return _transferNum;
            }
            set
            {
                _transferNum = value;
                this.RaisePropertyChanged("TransferNum");
            }
        }
        /// <summary>
        /// 上次更新时间
        /// </summary>
        private DateTime? _updateTime;
        public DateTime? Updatetime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                _updateTime = value;
                this.RaisePropertyChanged("Updatetime");
            }
        }
        /// <summary>
        /// 订单的状态
        /// </summary>
        private int? _orderStatus;
        public int? OrderStatus
        {
            get
            {
                return _orderStatus;
            }
            set
            {
                _orderStatus = value;
                this.RaisePropertyChanged("OrderStatus");
            }
        }
        /// <summary>
        /// 此运单有没有被跟踪过
        /// </summary>
        private int? _status;
        public int? Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                this.RaisePropertyChanged("Status");
            }
        }
        /// <summary>
        /// 跟踪网点配置
        /// </summary>
        private string _networkConfiguration;
        public string NetworkConfiguration
        {
            get
            {
                return _networkConfiguration;
            }
            set
            {
                _networkConfiguration = value;
                this.RaisePropertyChanged("NetworkConfiguration");
            }
        }
        /// <summary>
        /// 跟踪单号
        /// </summary>
        private string _tracking;
        public string Tracking
        {
            get
            {
                return _tracking;
            }
            set
            {
                _tracking = value;
                this.RaisePropertyChanged("Tracking");
            }
        }
        /// <summary>
        /// 来源
        /// </summary>
        private string _source;
        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                this.RaisePropertyChanged("Source");
            }
        }
        /// <summary>
        /// 时间
        /// </summary>
        private DateTime? _originalTime;
        public DateTime? OriginalTime
        {
            get
            {
                return _originalTime;
            }
            set
            {
                _originalTime = value;
                this.RaisePropertyChanged("OriginalTime");
            }
        }
        /// <summary>
        /// 地点
        /// </summary>
        private string _originalLocation;
        public string OriginalLocation
        {
            get
            {
                return _originalLocation;
            }
            set
            {
                _originalLocation = value;
                this.RaisePropertyChanged("OriginalLocation");
            }
        }
        /// <summary>
        /// 跟踪信息状态
        /// </summary>
        private string _trackingStatus;
        /// <summary>
        /// Kept as a string; Add sends it as a string, while update converts it to int? before
        /// posting.
        /// </summary>
        public string TrackingStatus
        {
            get
            {
                return _trackingStatus;
            }
            set
            {
                _trackingStatus = value;
                this.RaisePropertyChanged("TrackingStatus");
            }
        }
        /// <summary>
        /// 本地中文简称   
        /// </summary>
        private string _localInfo;
        public string LocalInfo
        {
            get
            {
                return _localInfo;
            }
            set
            {
                _localInfo = value;
                this.RaisePropertyChanged("LocalInfo");
            }
        }
        /// <summary>
        /// 标准事件描述
        /// </summary>
        private string _standardInfo;
        public string StandardInfo
        {
            get
            {
                return _standardInfo;
            }
            set
            {
                _standardInfo = value;
                this.RaisePropertyChanged("StandardInfo");
            }
        }
        /// <summary>
        /// 发生时间
        /// </summary>
        private DateTime? _time;
        /// <summary>
        /// Null means no time chosen. Add and update then send today's date at midnight.
        /// </summary>
        public DateTime? Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                this.RaisePropertyChanged("Time");
            }
        }
        /// <summary>
        /// 发生地点
        /// </summary>
        private string _location;
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                this.RaisePropertyChanged("Location");
            }
        }
        /// <summary>
        /// 完整描述
        /// </summary>
        private string _info;
        /// <summary>
        /// Search text for SelectTrackingSetting. Add and update do not send it.
        /// </summary>
        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                this.RaisePropertyChanged("Info");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo;
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        private string _response;
        /// <summary>
        /// Last response text loaded by ViewMessage. It is passed to the message window.
        /// </summary>
        public string Response
        {
            get
            {
                return _response;
            }
            set
            {
                _response = value;
                this.RaisePropertyChanged("Response");
            }
        }
        /// <summary>
        /// 跟踪信息编码
        /// </summary>
        private string _trackCode;
        /// <summary>
        /// Set by Track or typed by the user. SelectTrackingEnter uses it as the lookup key.
        /// </summary>
        public string TrackCode
        {
            get
            {
                return _trackCode;
            }
            set
            {
                _trackCode = value;
                this.RaisePropertyChanged("TrackCode");
            }
        }
        #endregion

        public DelegateCommand ViewMessageCommand { get; private set; }
        public DelegateCommand GrabInformationCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand TrackCommand { get; private set; }
        public DelegateCommand TimeCommand { get; private set; }
        public DelegateCommand SelectTrackingEnterCommand { get; private set; }

        #region  执行方法
        ///<summary>
        ///第一次进入界面查询数据
        /// </summary>
        public void Query()
        {
            try
            {
                // Id is formatted straight into the SQL text, so a null Id gives o.id = '' and
                // matches no order.
                string sql = string.Format(@" 
                                                    select o.waybill_num,
                                                              o.transfer_num,
                                                              o.tracking_network,
                                                              o.status,
                                                              o.modify_date
                                                         from t_order o
                                                        where o.id = '{0}'", Id);
                Dictionary<string, object> vo = DataRequest.QueryDictionary(sql);
                // When no order is found, the header fields keep their previous values, but the
                // event list is still reloaded below.
                if (vo != null)
                {
                    // Null columns become empty strings here. Status and modify date stay nullable
                    // through Converter.
                    WaybillNum = vo["WAYBILL_NUM"] == null ? "" : vo["WAYBILL_NUM"].ToString();
                    TransferNum = vo["TRANSFER_NUM"] == null ? "" : vo["TRANSFER_NUM"].ToString();
                    OrderStatus = Converter.Convert<int?>(vo["STATUS"]);
                    Updatetime = Converter.Convert<DateTime?>(vo["MODIFY_DATE"]);
                    NetworkConfiguration = vo["TRACKING_NETWORK"] == null ? "" : vo["TRACKING_NETWORK"].ToString();
                }
                // lag gives each event the time of the one before it in (time, id) order. trunc of
                // the Oracle date difference gives whole days between them, and the first event,
                // which has no predecessor, gets 0 through nvl. For example, events on day 1 at
                // 08:00 and day 3 at 07:00 differ by 1.96 days, so the second row shows 1.
                String sql2 = String.Format(@"
                                                   select nvl(trunc(tmp.time - atime), 0) day, tmp.*
                                                        from (select lag(i.time, 1, null) over(order by i.time, id) as atime,
                                                                     i.*
                                                                from t_tracking_item i
                                                               where order_id = {0}
                                                               order by i.time ) tmp", Id);
                // Replacing Data drops any IsSelected ticks the user had set.
                this.Data = DataRequest.Query(sql2, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///跟踪事件模糊查询
        /// </summary>
        private void SelectTrackingSetting()
        {
            // Any exception in the filtering, including a null Info reaching ToCharArray, is
            // swallowed by the empty catch at the end. Whatever list was assigned before it stays
            // in place.
            try
            {
                //判断为空还是不为空
                if (string.IsNullOrWhiteSpace(this.Info))
                {
                    // Empty text restores the full list. With "" the loop below runs zero times,
                    // so the drop-down is not opened. With whitespace such as " " the loop still
                    // runs once, and the trimmed empty string matches every item with a non-empty
                    // Value.
                    this.DataTrackingConfig = this.SaveDataTrackingConfig;
                }
                //判断是否包含中文
                char[] charArr = this.Info.ToCharArray();
                // The filter is reapplied for every character, so the last character decides which
                // branch wins. "ab" matches Value against "AB", while "a中" ends on a CJK character
                // and matches Name against "a中".
                for (int i = 0; i < charArr.Length; i++)
                {
                    // 0x4E00 to 0x9FBB is a range of CJK unified ideographs, which is how Chinese
                    // input is told apart from codes.
                    if (charArr[i] >= 0x4e00 && charArr[i] <= 0x9FBB)//中文
                    {
                        //从缓冲中查找name包含输入内容的值
                        this.DataTrackingConfig = SaveDataTrackingConfig.Where(p => p.Name.Contains(Info)).ToList();
                    }
                    else//字母
                    {
                        //从缓冲中查找value包含输入内容的值
                        try
                        {
                            // Codes are compared in upper case and trimmed, and items with an
                            // empty Value are skipped, so Contains is never called on a null
                            // value.
                            this.DataTrackingConfig = SaveDataTrackingConfig.Where(P => !String.IsNullOrEmpty(P.Value) && P.Value.Contains(this.Info.ToUpper().Trim())).ToList();
                        }
                        catch
                        {
                            return;
                        }
                    }
                    // Set inside the loop, so the drop-down opens once any character has been
                    // processed.
                    IsDropDownOpen = true;
                }
            }
            catch { }
        }
        ///<summary>
        ///新增
        /// </summary>
        public void Add()
        {
            try
            {
                // The anonymous object's property names become the JSON keys sent to the server.
                var addData = new
                {
                    orderId = Converter.Convert<int?>(Id),
                    waybillNum = Converter.Convert<string>(WaybillNum),
                    time = !Time.HasValue ? Converter.Convert<DateTime?>(DateTime.Now.ToString("yyyy-MM-dd")) : Converter.Convert<DateTime?>(Time),
                    location = Converter.Convert<string>(Location),
                    standardInfo = Converter.Convert<string>(StandardInfo),
                    localInfo = Converter.Convert<string>(LocalInfo),
                    trackingStatus = Converter.Convert<string>(TrackingStatus),
                    memo = Converter.Convert<string>(Memo)
                };
                // The checks run in order: order id, then event description, then location. Only
                // the first missing one is reported.
                if (addData.orderId == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.OrderId"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(Converter.Convert<string>(addData.standardInfo)))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Event"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(Converter.Convert<string>(addData.location)))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Location"));
                    return;
                }
                string postJson = JsonConvert.SerializeObject(addData);
                // On success the list is reloaded first and the edit fields are reset after. A
                // failed post keeps the user's input for another try.
                Result<int?> result = DataRequest.Post<int?>("/tracking/add", postJson, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    this.Query();
                    this.Clear();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///修改
        /// </summary>
        public void update()
        {
            try
            {
                // If no row is selected, Row is null and reading it throws; the catch below shows
                // that exception's message.
                if (Row["ID"] == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.OrderId"));
                    return;
                }
                // Unlike Add, this sends the record id and an info copy of StandardInfo. It does
                // not require a location.
                var addData = new
                {
                    id = long.Parse(Row["ID"].ToString()),
                    orderId = Converter.Convert<int?>(Id),
                    time = !Time.HasValue ? Converter.Convert<DateTime?>(DateTime.Now.ToString("yyyy-MM-dd")) : Converter.Convert<DateTime?>(Time),
                    location = Converter.Convert<string>(Location),
                    standardInfo = Converter.Convert<string>(StandardInfo),
                    info = Converter.Convert<string>(StandardInfo),
                    localInfo = Converter.Convert<string>(LocalInfo),
                    trackingStatus = Converter.Convert<int?>(TrackingStatus),
                    memo = Converter.Convert<string>(Memo)
                };
                if (addData.orderId == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.OrderId"));
                    return;
                }
                if (string.IsNullOrWhiteSpace(Converter.Convert<string>(addData.standardInfo)))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Event"));
                    return;
                }
                string postJson = JsonConvert.SerializeObject(addData);
                // After a successful update, Query replaces Data, so Row refers to the old table
                // until the user selects again.
                Result<int?> result = DataRequest.Post<int?>("/tracking/update", postJson, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    this.Query();
                    this.Clear();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///选择点击gridView带出数据
        /// </summary>
        public void Select()
        {
            // Copies the selected row into the edit fields. If one column read fails, the fields
            // already set keep their new values and the rest are left unchanged, since the catch
            // ignores the error.
            if (this.Row != null)
            {
                try
                {
                    this.Time = Converter.Convert<DateTime?>(this.Row["TIME"]);
                    this.Location = Converter.Convert<string>(this.Row["LOCATION"]);
                    this.StandardInfo = Converter.Convert<string>(this.Row["STANDARD_INFO"]);
                    this.LocalInfo = Converter.Convert<string>(this.Row["LOCAL_INFO"]);
                    this.TrackingStatus = Converter.Convert<string>(this.Row["TRACKING_STATUS"]);
                    this.Memo = Converter.Convert<string>(this.Row["MEMO"]);
                }
                catch { }
            }
        }
        ///<summary>
        ///清空数据
        /// </summary>
        public void Clear()
        {
            // TrackCode and Info are not reset here, so a later SelectTrackingEnter still uses the
            // last code.
            this.Source = null;
            this.LocalInfo = "";
            this.Time = null;
            this.Location = "";
            this.StandardInfo = "";
            this.Memo = "";
            this.TrackingStatus = null;
        }
        ///<summary>
        ///删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Collects the IDs of ticked rows. bool.Parse reads the IsSelected value as text
                // ("True"/"False"), and a null Data throws into the outer catch.
                List<string> idList = this.Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) == true).Select(i => i["ID"].ToString()).ToList();
                if (idList.Count > 0)
                {
                    // Nothing is posted unless the user confirms with OK; Cancel just returns.
                    MessageBoxResult res = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.OrderTrack"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (res == MessageBoxResult.OK)
                    {
                        List<object> paramList = new List<object>();
                        foreach (var index in idList)
                        {
                            // Each id becomes its own object, so two ticked rows post as
                            // [{"id":5},{"id":9}].
                            Dictionary<string, long> data = new Dictionary<string, long>();
                            data.Add("id", long.Parse(index.ToString()));
                            paramList.Add(data);
                        }
                        try
                        {
                            string postJson = JsonConvert.SerializeObject(paramList);
                            Result<int?> result = DataRequest.Post<int?>("/tracking/delete", postJson, 60000, true);
                            if (result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // Only a successful delete reloads the list. On failure the rows
                                // and their ticks stay as they were.
                                this.Query();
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

        ///<summary>
        ///查看信息
        /// </summary>
        public void ViewMessage()
        {
            try
            {
                DataTable dt = new DataTable();
                // The ORDER BY sits in the inner query because Oracle assigns rownum before
                // ordering. Filtering rownum=1 outside keeps the most recent successful log.
                // Doubling single quotes keeps a quote in the waybill number inside the SQL
                // literal.
                String sql = string.Format(@"select * from (select * from t_tracking_log t 
                                                 where t.result='Success' and t.waybill_num='{0}' 
                                                  order by t.request_time desc) where rownum=1", (WaybillNum ?? "").Replace("'", "''"));
                dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                if (dt == null)
                {
                    return;
                }
                // There is at most one row. If there are none, Response keeps its earlier value
                // and the window still opens with it.
                foreach (DataRow row in dt.Rows)
                {
                    this.Response = row["RESPONSE"] == null ? "" : row["RESPONSE"].ToString();
                }
                TMS.Client.Views.CS.MessageWidow win = new MessageWidow();
                (win.DataContext as MessageViewModel).Response = this.Response;
                // The dialog result is not used; the window is only for viewing.
                var res = win.ShowDialog();
                if (res == true)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///发送抓取信息
        /// </summary>
        public void GrabInformation()
        {
            try
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                // The waybill number goes under the key id, inside a one-element array, such as
                // [{"id":"X123"}].
                data.Add("id", WaybillNum);
                List<Object> paramList = new List<Object>();
                paramList.Add(data);
                string postJson = JsonConvert.SerializeObject(paramList);
                // Success means only that the request was accepted. The list is not reloaded here,
                // so new events appear after a Refresh.
                Result<Object> result = DataRequest.Post<Object>("/tracking/waybillNum", postJson, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.InstructionSent"));
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.InstructionSentFail") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        ///<summary>
        ///刷新列表
        /// </summary>
        public void Refresh()
        {
            // Reloads the header and event list for the current Id.
            Query();
        }
        /// <summary>
        /// Converts a Unix timestamp in seconds to local time. Appending seven zeros multiplies by
        /// 10,000,000, which is the number of 100-nanosecond ticks in a second, so "60" becomes one
        /// minute after the epoch. The epoch itself is first shifted to local time. Text that is
        /// not digits makes long.Parse throw.
        /// </summary>
        public static DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
        /// <summary>
        /// Returns the absolute gap between the two times in whole days as text; 3 days 20 hours
        /// gives "3" whichever argument is later. It returns null only if the arithmetic throws.
        /// </summary>
        private string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            string dateDiff = null;
            try
            {
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                // Duration makes the gap positive, so the order of the arguments does not matter.
                TimeSpan ts = ts1.Subtract(ts2).Duration();
                dateDiff = ts.Days.ToString();
            }
            catch
            {
            }
            return dateDiff;
        }
        #endregion
    }

    /// <summary>
    /// 获取页面数据
    /// </summary>
    public class trackItem
    {
        /// <summary>
        /// 城市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string date { get; set; }
        /// <summary>
        /// 简化信息
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 转态id
        /// </summary>
        public string state_id { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string note { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// 信息码
        /// </summary>
        public string error_id { get; set; }
        /// <summary>
        /// 跟踪单号
        /// </summary>
        public string tk { get; set; }
        /// <summary>
        /// 跟踪单号id
        /// </summary>
        public string tk_iid { get; set; }
    }
}
