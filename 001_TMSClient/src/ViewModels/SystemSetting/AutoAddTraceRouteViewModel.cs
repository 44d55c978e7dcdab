/*
 * Edits the per-action auto-add tracking settings, which are kept as one JSON array in the
 * t_config row whose key is 'track.write'. Query reads that array into an editable DataTable with
 * one row per action, and adds rows for known actions that the JSON does not cover. Track fills
 * the selected Row's tracking columns from a pick made in TrackSelectedWindow. Save turns every
 * row back into JSON, posts it to the config service and then calls Query again. Data comes from
 * Query, and Track needs a grid row to be selected before it runs.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;
using TMS.Client.ViewModels.WIN;

namespace TMS.Client.ViewModels.SystemSetting
{
    public class AutoAddTraceRouteViewModel : NotificationObject
    {
        public int Id { get; set; }
        private bool _isEditable = true;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand TrackCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand SelectActCommand { get; private set; }

        public DelegateCommand PriceSelectedCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }



        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); RaisePropertyChanged("Editable"); }
        }
        /// <summary>
        /// True only while a grid row is selected; the Row setter raises this property too, so
        /// bindings on it refresh whenever the selection changes.
        /// </summary>
        public bool Editable
        {
            get { return Row == null ? false : true; }
        }

        private List<StringEntry> _actions;
        public List<StringEntry> Actions
        {
            get { return _actions; }
            set { _actions = value; RaisePropertyChanged("Actions"); }
        }


        private bool _isDropDownOpen;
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
        public bool IsEditable
        {
            get
            {
                return this._isEditable;
            }
            set
            {
                this._isEditable = value;
                this.RaisePropertyChanged("IsEditable");
            }
        }
        public AutoAddTraceRouteViewModel()
        {
            // The list of known actions, which Query uses to add a default row for each action
            // that the stored JSON does not mention.
            Actions = new DynamicDataProvider().Action;

            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            TrackCommand = new DelegateCommand(Track);
            SelectActCommand = new DelegateCommand(SelectAct);
            PriceSelectedCommand = new DelegateCommand(PriceSelect);
        }


        /// <summary>
        ///  查询(未分页) 
        /// </summary>
        public void Query()
        {
            try
            {
                // Reads the stored setting; data stays an empty string when the key has no row.
                System.Data.DataTable strData = DataRequest.Query("SELECT * FROM t_config where key = 'track.write'", DataColumnUtils.IsSelectedDefaultFalse);
                string data = "";
                if (strData != null && strData.Rows.Count != 0)
                {
                    data = Converter.Convert<string>(strData.Rows[0]["VALUE"]);
                }
                var dt = new System.Data.DataTable();
                DataRow dr = null;
                dt.Columns.Add("ACTION", typeof(string));
                dt.Columns.Add("AUTOADD", typeof(bool));
                // TRACESTATUS is added without a type, so it takes the default string type and can
                // hold whatever the JSON or the picker supplies.
                dt.Columns.Add("TRACESTATUS");
                dt.Columns.Add("TRACENAME", typeof(string));
                dt.Columns.Add("TRACEALIAS", typeof(string));
                dt.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
                // The stored value must be a JSON array; any other shape fails the cast and ends
                // in the catch, which shows the message and leaves Data as it was.
                var configs = (JArray)JsonConvert.DeserializeObject(data);
                if (configs != null)
                {
                    foreach (var config in configs)
                    {
                        dr = dt.NewRow();
                        dr["ACTION"] = Converter.Convert<string>(config["action"]);
                        dr["AUTOADD"] = Converter.Convert<bool>(config["status"]);
                        // The nullable cast lets an entry whose trackingStatus is missing or JSON
                        // null pass without throwing.
                        dr["TRACESTATUS"] = (Nullable<int>)config["trackingStatus"];
                        dr["TRACENAME"] = Converter.Convert<string>(config["trackingName"]);
                        dr["TRACEALIAS"] = Converter.Convert<string>(config["trackingAlias"]);
                        dt.Rows.Add(dr);
                    }
                }
                // Padding runs only when the row count differs from the action count; e.g. with
                // four known actions and three stored entries, the one action without a row gets a
                // new row with AUTOADD false and empty tracking columns.
                if (dt.Rows.Count != Actions.Count)
                {
                    foreach (var action in this.Actions)
                    {
                        if (dt.Select("ACTION   =   '" + action.Name + "'").Length.Equals(0))
                        {
                            dr = dt.NewRow();
                            dr["ACTION"] = Converter.Convert<string>(action.Name);
                            dr["AUTOADD"] = false;
                            dt.Rows.Add(dr);
                        }
                    }
                }
                this.Data = dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Nothing is posted when there are no rows; the user is asked to check the data first.
            if (this.Data == null || this.Data.Rows.Count.Equals(0))
            {
                MessageBox.Show(Language.TryGet("Lang.CheckBeforeConfirm"));
                return;
            }
            var configs = new List<dynamic>();
            foreach (DataRow dr in Data.Rows)
            {
                // AUTOADD is sent as an Int32 status, so a checked row gives 1 and an unchecked
                // one gives 0; the other columns use the JSON field names that Query reads back.
                configs.Add(new { action = Converter.Convert<string>(dr["ACTION"]), trackingStatus = dr["TRACESTATUS"], trackingName = Converter.Convert<string>(dr["TRACENAME"]), trackingAlias = Converter.Convert<string>(dr["TRACEALIAS"]), status = Converter.Convert<Int32>(dr["AUTOADD"]) });
            }
            var data = JsonConvert.SerializeObject(configs);
            // The array is serialized again as a string inside the key/value pair, so VALUE holds
            // JSON text, which is the form Query parses.
            var input = new { key = "track.write", value = data.ToString() };
            var content = JsonConvert.SerializeObject(input);

            string sql = string.Format(@"SELECT * FROM t_config where key = 'track.write'");
            System.Data.DataTable dtCheck = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            // Whether the key already exists decides the endpoint: an existing row is updated,
            // otherwise a new one is added.
            if (dtCheck.Rows.Count > 0)
            {
                var res = DataRequest.Post<Int32?>(url: "/config/update", json: content);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + res.Message);
                }
            }
            else
            {
                var res = DataRequest.Post<Int32?>(url: "/config/add", json: content);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + res.Message);
                }
            }
        }
        /// <summary>
        /// 物流轨迹选择窗口
        /// </summary>
        public void Track()
        {
            // The dialog loads its own list, and only a true dialog result copies anything back.
            TrackSelectedWindow window = new TrackSelectedWindow();
            var result = window.ShowDialog();
            if (result == true)
            {
                // DataRow is the checked row that TrackSelectedViewModel.OK kept, which is the
                // last one when several rows are checked.
                var dataRow = (window.DataContext as TrackSelectedViewModel).DataRow;
                // The values go into the selected Row, so a grid row must be selected first; they
                // reach the database only when Save runs.
                this.Row["TRACESTATUS"] = dataRow["TRACKING_STATUS"];
                this.Row["TRACENAME"] = dataRow["NAME"].ToString();
                this.Row["TRACEALIAS"] = dataRow["ALIAS"].ToString();
            }
        }


        private void SelectAct()
        {
        }

        public void PriceSelect()
        {
        }

        public void Cancel(System.Windows.Window window)
        {
            // Closes the given window without saving.
            window.Close();
        }
    }
}
