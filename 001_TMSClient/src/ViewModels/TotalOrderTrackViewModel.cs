/*
 * Lets the user pick a main waybill, see its tracking events and add a new event to it.
 * SelectMainNumber sets Id and MwbNum from a picker dialog and calls Query, which loads the
 * waybill joined with its tracking rows into Data. The event's status, local info and standard
 * info are filled by the Track picker dialog, by looking up a typed code in SelectTrackingEnter,
 * or by filtering the tracking-config list with SelectTrackingSetting. Add checks the waybill,
 * standard info and location, posts the event as JSON, and on success reloads Data and calls
 * ClearOther, which keeps the selected waybill so more events can be entered for it.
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
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class TotalOrderTrackViewModel : NotificationObject
    {
        public DelegateCommand SelectTrackingSettingCommand { get; private set; }//信息匹配搜索
        public DelegateCommand SelectMainNumberCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> AddCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand TrackCommand { get; private set; }
        public DelegateCommand TimeCommand { get; private set; }
        public DelegateCommand SelectTrackingEnterCommand { get; private set; }
        /// <summary>
        /// Backs the suggestion dropdown; SelectTrackingSetting sets it to true after each
        /// filtering pass so the matches are shown.
        /// </summary>
        bool _isDropDownOpen = false;
        public bool IsDropDownOpen
        {
            get
            {
                return _isDropDownOpen;
            }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }
        /// <summary>
        /// Full tracking-config list, kept unfiltered so each search in SelectTrackingSetting
        /// starts again from every entry rather than from the previous result.
        /// </summary>
        List<StringEntry> _saveDataTrackingConfig;//十三个录入列表
        public List<StringEntry> SaveDataTrackingConfig
        {
            get
            {
                return _saveDataTrackingConfig;
            }
            set
            {
                _saveDataTrackingConfig = value;
                RaisePropertyChanged("SaveDataTrackingConfig");
            }
        }
        /// <summary>
        /// List the dropdown shows; SelectTrackingSetting replaces it with a filtered subset, or
        /// restores the full list when Info is blank.
        /// </summary>
        List<StringEntry> _dataTrackingConfig;//十三个录入列表
        public List<StringEntry> DataTrackingConfig
        {
            get
            {
                return _dataTrackingConfig;
            }
            set
            {
                _dataTrackingConfig = value;
                RaisePropertyChanged("DataTrackingConfig");
            }
        }
        DataTable _data;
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
        
        DataRowView _row;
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
        int? _totalOrderId;
        public int? TotalOrderId
        {
            get
            {
                return _totalOrderId;
            }
            set
            {
                _totalOrderId = value;
                RaisePropertyChanged("TotalOrderId");
            }
        }
        /// <summary>
        /// Selected main waybill id. Query does nothing while it is null, and Add refuses to post
        /// without it; Clear resets it, ClearOther keeps it.
        /// </summary>
        int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        string _mwbNum;
        public string MwbNum
        {
            get
            {
                return _mwbNum;
            }
            set
            {
                _mwbNum = value;
                RaisePropertyChanged("MwbNum");
            }
        }
        string _source;
        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }
        DateTime? _originalTime;
        public DateTime? OriginalTime
        {
            get
            {
                return _originalTime;
            }
            set
            {
                _originalTime = value;
                RaisePropertyChanged("OriginalTime");
            }
        }
        string _originalLocation;
        public string OriginalLocation
        {
            get
            {
                return _originalLocation;
            }
            set
            {
                _originalLocation = value;
                RaisePropertyChanged("OriginalLocation");
            }
        }
        string _localInfo;
        public string LocalInfo
        {
            get
            {
                return _localInfo;
            }
            set
            {
                _localInfo = value;
                RaisePropertyChanged("LocalInfo");
            }
        }
        /// <summary>
        /// Event time posted by Add. When it is null, Add falls back to today's date instead.
        /// </summary>
        DateTime? _time;
        public DateTime? Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                RaisePropertyChanged("Time");
            }
        }
        string _location;
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                RaisePropertyChanged("Location");
            }
        }
        string _info;
        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                RaisePropertyChanged("Info");
            }
        }
        int? _status;
        public int? Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        string _memo;
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        int? _trackingStatus;
        public int? TrackingStatus
        {
            get
            {
                return _trackingStatus;
            }
            set
            {
                _trackingStatus = value;
                RaisePropertyChanged("TrackingStatus");
            }
        }

        string _standardInfo;
        public string StandardInfo
        {
            get
            {
                return _standardInfo;
            }
            set
            {
                _standardInfo = value;
                RaisePropertyChanged("StandardInfo");
            }
        }
        /// <summary>
        /// Code used as the key by SelectTrackingEnter; Track sets it from the CODE column of the
        /// row chosen in the picker.
        /// </summary>
        string _trackCode;
        public string TrackCode
        {
            get
            {
                return _trackCode;
            }
            set
            {
                _trackCode = value;
                RaisePropertyChanged("TrackCode");
            }
        }
        public int? VolumetricMethod { get; set; }
        public decimal? VolumetricRate { get; set; }


        public TotalOrderTrackViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SelectTrackingSettingCommand = new DelegateCommand(SelectTrackingSetting);
            SelectMainNumberCommand = new DelegateCommand(SelectMainNumber);
            AddCommand = new DelegateCommand<System.Windows.Window>(Add);
            ClearCommand = new DelegateCommand(Clear);
            CloseCommand = new DelegateCommand<Window>(Close);
            // The unfiltered copy; the second list below is the one filtering replaces.
            SaveDataTrackingConfig = new DynamicDataProvider().TrackingConfig;
            DataTrackingConfig = new DynamicDataProvider().TrackingConfig;
            TrackCommand = new DelegateCommand(Track);
            TimeCommand = new DelegateCommand(SelectTime);
            SelectTrackingEnterCommand = new DelegateCommand(SelectTrackingEnter);
            // Formatting to "yyyy-MM-dd HH:mm" and parsing back drops seconds and fractions, e.g.
            // 14:05:37.2 becomes 14:05:00. If the parse fails, Time stays null.
            DateTime dateTime0;
            string str = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (DateTime.TryParse(str, out dateTime0))
            {
                Time = dateTime0;
            }

        }

        /// <summary>
        /// Fills the tracking status, local info and standard info from the t_tracking_config row
        /// whose code equals TrackCode. Results are read by upper-case column keys. Any exception
        /// is shown in a message box, and fields already assigned before the failure keep their new
        /// values.
        /// </summary>
        void SelectTrackingEnter()
        {
            try
            {
                var data = new Dictionary<string, object>();
                List<object> param = new List<object>();
                // The ? placeholder is bound positionally to the single value in param, which is
                // TrackCode.
                string sql = string.Format(@"select t.id, t.code, t.name, t.alias, t.tracking_status
    from t_tracking_config t
   where code =?");
                param.Add(TrackCode);
                data = DataRequest.QueryDictionary(sql, param.ToArray());
                TrackingStatus = Converter.Convert<int?>(data["TRACKING_STATUS"]);
                LocalInfo = Converter.Convert<string>(data["NAME"]);
                StandardInfo = Converter.Convert<string>(data["ALIAS"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the tracking-config picker. Only when it returns true are the four fields copied
        /// from its view model. Cancelling leaves them unchanged.
        /// </summary>
        public void Track()
        {
            TrackSelectedWindow win = new TrackSelectedWindow();
            if (win.ShowDialog() == true)
            {
                TrackingStatus = Converter.Convert<int?>((win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).TrackingStatus);
                LocalInfo = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).LocalInfo;
                StandardInfo = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).StandardInfo;
                TrackCode = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).DataRow["CODE"].ToString();
            }
        }
        /// <summary>
        /// Resets Time to the current minute, using the same truncation as the constructor.
        /// </summary>
        public void SelectTime()
        {
            DateTime dateTime0;
            string str = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (DateTime.TryParse(str, out dateTime0))
            {
                Time = dateTime0;
            }
        }
        /// <summary>
        /// Without a selected waybill, Data is left as it is. Exceptions are swallowed, so Data
        /// also keeps its old value then.
        /// </summary>
        public void Query()
        {
            if (!Id.HasValue)
            {
            }
            else
            {
                try
                {
                    // The left join still returns one row for a waybill with no events, carrying
                    // mwb_num and null tracking columns. The events are sorted by time, oldest
                    // first.
                    var sql = @" select t.mwb_num,m.*
                                                      from t_main_waybill t
                                                      left join t_main_waybill_tracking m
                                                        on t.id = m.mwb_id
                                                     where t.id ='" + Id + "' order by m.time";
                    // DataRequest.Query shows a failed request itself and returns null, so the
                    // grid is emptied rather than left with the previous waybill's events.
                    Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Filters the dropdown by the typed Info. Each character chooses a branch, and the whole
        /// list is filtered again for every character, so the last character decides the result.
        /// For example, "ab中" ends with a Han character, so the final filter matches Name against
        /// "ab中". Empty input restores the full list and leaves the dropdown state as it is.
        /// Whitespace-only input restores the list, then the loop filters by Value containing the
        /// trimmed empty string. That keeps every entry with a non-empty Value and opens the
        /// dropdown.
        /// </summary>
        private void SelectTrackingSetting()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Info))
                {
                    DataTrackingConfig = SaveDataTrackingConfig;
                }
                // Loops over the raw text, so leading and trailing spaces also count as characters
                // here.
                foreach (char c in Info.ToCharArray())
                {
                    //是否是汉字
                    if (c >= 0x4E00 && c <= 0x9FBB)
                    {
                        // Matches the untrimmed input against Name as stored, with a
                        // case-sensitive match.
                        DataTrackingConfig = SaveDataTrackingConfig.Where(p => p.Name.Contains(Info)).ToList();
                    }
                    else
                    {
                        try
                        {
                            // Entries with a null or empty Value are excluded. The input is
                            // upper-cased and trimmed before matching, while Value is compared as
                            // stored.
                            DataTrackingConfig = SaveDataTrackingConfig.Where(P => !string.IsNullOrEmpty(P.Value) && P.Value.Contains(Info.ToUpper().Trim())).ToList();
                        }
                        catch
                        {
                            return;
                        }
                    }
                    IsDropDownOpen = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// On OK, copies the chosen waybill's id and number and calls Query so the grid shows its
        /// events. A cancelled dialog changes nothing.
        /// </summary>
        public void SelectMainNumber()
        {
            MainNumberSelectWindow win = new TMS.Client.Views.OM.MainNumberSelectWindow();
            (win.DataContext as MainNumberSelectViewModel).MainNumberState = 2;
            win.ShowDialog();
            if (win.DialogResult == true)
            {
                MainNumberSelectViewModel vm = win.DataContext as MainNumberSelectViewModel;
                Id = vm.Id;
                MwbNum = vm.Num;
                Query();
            }
        }
        /// <summary>
        /// The window argument is not read. If Time is null, the posted time is today's date string
        /// passed through Converter.
        /// </summary>
        public void Add(System.Windows.Window win)
        {
            try
            {
                var param = new
                {
                    source = Source,
                    time = Time.HasValue ? Converter.Convert<DateTime?>(Time) : Converter.Convert<DateTime?>(DateTime.Now.ToString("yyyy-MM-dd")),
                    location = Location,
                    standardInfo = StandardInfo,
                    localInfo = LocalInfo,
                    trackingStatus = TrackingStatus,
                    mwbId = Id,
                    memo = Memo
                };

                // Checks run in order: waybill, then standard info, then location. Only the first
                // missing field is reported, and nothing is posted.
                if (!param.mwbId.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.OrderCollection"));
                    return;
                }
                else if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.standardInfo)))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Event"));
                    return;
                }
                else if (string.IsNullOrWhiteSpace(Converter.Convert<string>(param.location)))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Location"));
                    return;
                }
               
                // The anonymous type's property names become the JSON keys, e.g.
                // {"source":...,"time":...,"mwbId":5,...}.
                var paramJson = JsonConvert.SerializeObject(param);
                // The endpoint's reply is read only for Status and Message.
                var result = DataRequest.Post<int?>("/tracking/mainWaybill", paramJson);

                // Only the exact text "success" counts as success. Any other status shows the
                // failure text followed by the server message.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    // Reloads the events before the fields are reset, so the new event appears
                    // while the same waybill stays selected.
                    Query();
                   ClearOther();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.AddFailed") + ex.Message);
            }
        }
        public void Close(System.Windows.Window win)
        {
            win.Close();
        }
        /// <summary>
        /// Resets the entry fields and the waybill selection. Data and TrackCode are left as they
        /// are.
        /// </summary>
        public void Clear()
        {
            Source = "";
            Id = null;
            MwbNum = "";
            LocalInfo = "";
            StandardInfo = "";
            TrackingStatus = null;
            Info = "";
            Time = null;
            Location = "";
            Memo = "";

        }
        /// <summary>
        /// Same as Clear but keeps Id and MwbNum. Because Time becomes null, the next Add posts
        /// today's date unless a time is picked first.
        /// </summary>
        public void ClearOther()
        {
            Source = "";
            LocalInfo = "";
            StandardInfo = "";
            TrackingStatus = null;
            Info = "";
            Time = null;
            Location = "";
            Memo = "";
        }
    }
}
