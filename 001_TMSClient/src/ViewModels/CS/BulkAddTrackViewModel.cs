/*
 * Backs a dialog that records one tracking event for a waybill number. The constructor loads the
 * comma-separated cost types from configuration into a one-column table and sets the start time to
 * the current minute. The event status and texts come from one of two sources: Track copies them
 * from a selection dialog, and SelectTrackingEnter looks them up by TrackCode in the tracking
 * configuration. Save checks the waybill number and standard event, posts the data as JSON to the
 * tracking service, and closes the dialog with a true result on success.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.CS
{
    /// <summary>
    /// 批量添回跟踪视图处理
    /// </summary>
    public class BulkAddTrackViewModel : NotificationObject
    {
        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand<System.Windows.Window> SaveCommand { get; private set; }
        /// <summary>
        /// 选择跟踪设置
        /// </summary>
        public DelegateCommand SelectTrackingSettingCommand { get; private set; }
        /// <summary>
        /// Runs SelectTrackingEnter, which fills the status and event texts from the configuration
        /// row whose code equals TrackCode.
        /// </summary>
        public DelegateCommand SelectTrackingEnterCommand { get; private set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand<System.Windows.Window> CloseCommand { get; private set; }
        /// <summary>
        /// 追踪命令
        /// </summary>
        public DelegateCommand TrackCommand { get; private set; }
        /// <summary>
        /// 当前时间命令
        /// </summary>
        public DelegateCommand TimeCommand { get; private set; }
        #region 新增属性
        //开始日期
        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }
        //地点
        private string _location;
        public string Location
        {
            get { return _location; }
            set
            {
                _location = value;
                RaisePropertyChanged("Location");
            }
        }
        //本地事件
        private string _localInfo;
        public string LocalInfo
        {
            get { return _localInfo; }
            set
            {
                _localInfo = value;
                RaisePropertyChanged("LocalInfo");
            }
        }
        //标准事件
        private string _standardInfo;
        public string StandardInfo
        {
            get { return _standardInfo; }
            set
            {
                _standardInfo = value;
                RaisePropertyChanged("StandardInfo");
            }
        }
        //跟踪名称
        private string _trackingName;
        public string TrackingName
        {
            get { return _trackingName; }
            set
            {
                _trackingName = value;
                RaisePropertyChanged("TrackingName");
            }
        }
        //跟踪状态
        private string _trackingStatus;
        public string TrackingStatus
        {
            get { return _trackingStatus; }
            set
            {
                _trackingStatus = value;
                RaisePropertyChanged("TrackingStatus");
            }
        }

        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        /// <summary>
        /// Has a single "Name" column with one row per configured cost type; it is filled once, in
        /// the constructor.
        /// </summary>
        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        private string _costType;
        public string CostType
        {
            get { return _costType; }
            set
            {
                _costType = value;
                RaisePropertyChanged("CostType");
            }
        }

        private string _apportionType;
        public string ApportionType
        {
            get { return _apportionType; }
            set
            {
                _apportionType = value;
                RaisePropertyChanged("ApportionType");
            }
        }

        private decimal _amount;
        public decimal Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");
            }
        }

        //运单号
        private string _waybillNum;
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }

        /// <summary>
        /// Track sets this from the selected row's CODE, and SelectTrackingEnter uses it as the
        /// lookup key, so both paths can share one code.
        /// </summary>
        private string _trackCode;
        public string TrackCode
        {
            get { return _trackCode; }
            set
            {
                _trackCode = value;
                RaisePropertyChanged("TrackCode");
            }
        }

        /// <summary>
        /// SelectTrackingSetting sets this to false, which closes the drop-down bound to it.
        /// </summary>
        private bool? _isDropDownOpen;
        public bool? IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }
        #endregion

        public BulkAddTrackViewModel()
        {
            // The whole setting is read as one string. Split is called on it directly, so the
            // constructor needs this key to have a value.
            var sql = string.Format(@"select t.value from t_config t where t.key='cost.type'");
            // For example, "A,B" gives two rows, "A" and "B"; an empty value still gives one row
            // with an empty name.
            var arr = DataRequest.QueryOne<string>(sql).Split(',');

            Data = new DataTable();
            Data.Columns.Add("Name", typeof(string));

            foreach (var item in arr)
            {
                var dr = Data.NewRow();
                dr["Name"] = Converter.Convert<string>(item);
                Data.Rows.Add(dr);
            }

            TrackCommand = new DelegateCommand(Track);
            SaveCommand = new DelegateCommand<System.Windows.Window>(Save);
            CloseCommand = new DelegateCommand<System.Windows.Window>(CloseWindown);
            TimeCommand = new DelegateCommand(SelectTime);
            SelectTrackingSettingCommand = new DelegateCommand(SelectTrackingSetting);
            SelectTrackingEnterCommand = new DelegateCommand(SelectTrackingEnter);

            // Formatting to minutes and parsing back drops the seconds, so 14:05:37 becomes
            // 14:05:00.
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (System.DateTime.TryParse(time, out DateTime date))
            {
                this.StartTime = date;
            }
        }

        public void Track()
        {
            TrackSelectedWindow win = new TrackSelectedWindow();
            // ShowDialog returns a nullable bool. Values are copied only on an explicit true, so
            // cancelling leaves the current fields unchanged.
            var flag = win.ShowDialog();
            if (flag == true)
            {
                TrackingStatus = ((TMS.Client.ViewModels.WIN.TrackSelectedViewModel)win.DataContext).TrackingStatus;
                LocalInfo = ((TMS.Client.ViewModels.WIN.TrackSelectedViewModel)win.DataContext).LocalInfo;
                StandardInfo = ((TMS.Client.ViewModels.WIN.TrackSelectedViewModel)win.DataContext).StandardInfo;
                // Keeps the selected code so a later SelectTrackingEnter looks up the same
                // configuration row.
                TrackCode = ((TMS.Client.ViewModels.WIN.TrackSelectedViewModel)win.DataContext).DataRow["CODE"].ToString();
            }
        }

        public void Save(System.Windows.Window win)
        {
            // The anonymous type's property names become the JSON keys exactly as written. A
            // missing StartTime falls back to today's date at midnight, because the string round
            // trip keeps only the date.
            var tracking = new
            {
                startTime = !StartTime.HasValue ? Converter.Convert<DateTime?>(DateTime.Now.ToString("yyyy-MM-dd")) : Converter.Convert<DateTime?>(StartTime),
                location = Location,
                localInfo = LocalInfo,
                standardInfo = StandardInfo,
                memo = Memo,
                waybillNum = WaybillNum,
                trackingStatus = TrackingStatus
            };

            // The checks run in order, waybill number first, then standard event. Each failed
            // check shows a message and returns before anything is posted.
            if (string.IsNullOrWhiteSpace(Converter.Convert<string>(tracking.waybillNum)))
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                return;
            }

            if (string.IsNullOrWhiteSpace(Converter.Convert<string>(tracking.standardInfo)))
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Event"));
                return;
            }


            try
            {
                var obj = Newtonsoft.Json.JsonConvert.SerializeObject(tracking);
                // Only a Status of "success" sets DialogResult. That closes the modal window and
                // makes the caller's ShowDialog return true; any other status shows the returned
                // message and keeps the window open.
                var result = DataRequest.Post<int?>("/tracking/add", obj);
                if (result.Status == "success")
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + result.Message);
                }

            }
            catch (Exception ex)
            {
                // A failure in serialization or in the request is shown here, and the window stays
                // open so the user can retry.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(System.Windows.Window win)
        {
            // DialogResult is not set, so a caller that used ShowDialog gets a non-true result and
            // treats the dialog as cancelled.
            win.Close();
        }

        /// <summary>
        /// 设置时间为当前时间
        /// </summary>
        public void SelectTime()
        {
            // Truncates to the minute the same way the constructor does.
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            if (System.DateTime.TryParse(time, out DateTime date))
            {
                this.StartTime = date;
            }
        }

        /// <summary>
        /// 关闭下拉列表
        /// </summary>
        private void SelectTrackingSetting()
        {
            try
            {
                // Closing the drop-down is this command's only effect.
                IsDropDownOpen = false;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 选择跟踪进度
        /// </summary>
        private void SelectTrackingEnter()
        {
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                List<object> parms = new List<object>();
                // TrackCode is bound to the ? placeholder as the only parameter, not concatenated
                // into the query text.
                var sql = string.Format(@"select t.id, t.code, t.name, t.alias, t.tracking_status
    from t_tracking_config t
   where code =?");

                parms.Add(TrackCode);
                // The returned keys are read in upper case below. Any exception, including a
                // missing key, is shown in a message box.
                dict = DataRequest.QueryDictionary(sql, parms.ToArray(), true);
                // The assignments run in this order, so a failure partway through leaves the
                // status updated while the later texts keep their old values.
                TrackingStatus = Converter.Convert<string>(dict["TRACKING_STATUS"]);
                LocalInfo = Converter.Convert<string>(dict["NAME"]);
                StandardInfo = Converter.Convert<string>(dict["ALIAS"]);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
