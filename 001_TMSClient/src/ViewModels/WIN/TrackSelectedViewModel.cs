/*
 * Backs the dialog for picking one entry from t_tracking_config. Query loads up to 5000 entries,
 * newest first, on a background worker. It stores the result both in DataTable, which the grid
 * shows, and in SaveData, which SelectTrack restores when the search text is blank; non-blank text
 * runs a LIKE search instead. OK copies the checked row into the public properties and DataRow and
 * closes the window with a true result, and a caller such as AutoAddTraceRouteViewModel reads the
 * choice from there. Cancel closes the window without setting a result.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.WIN
{
    public class TrackSelectedViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }
        public DelegateCommand SelectTrackCommand { get; private set; }



        public TrackSelectedViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            OKCommand = new DelegateCommand<Window>(OK);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            SelectTrackCommand = new DelegateCommand(SelectTrack);
        }


        /// <summary>
        /// Set by OK from the picked row's NAME column; StandardInfo gets ALIAS, TrackingStatus
        /// gets TRACKING_STATUS and Track_code gets CODE.
        /// </summary>
        private string _localInfo;

        public string LocalInfo
        {
            get { return _localInfo; }
            set { _localInfo = value; RaisePropertyChanged("LocalInfo"); }
        }

        private string _standardInfo;

        public string StandardInfo
        {
            get { return _standardInfo; }
            set { _standardInfo = value; RaisePropertyChanged("StandardInfo"); }
        }

        private string _trackText;

        public string TrackText
        {
            get { return _trackText; }
            set { _trackText = value; RaisePropertyChanged("TrackText"); }
        }

        private string _trackingStatus;

        public string TrackingStatus
        {
            get { return _trackingStatus; }
            set { _trackingStatus = value; RaisePropertyChanged("TrackingStatus"); }
        }

        private string _track_code;

        public string Track_code
        {
            get { return _track_code; }
            set { _track_code = value; RaisePropertyChanged("Track_code"); }
        }

        private string _trackingName;

        public string TrackingName
        {
            get { return _trackingName; }
            set { _trackingName = value; RaisePropertyChanged("TrackingName"); }
        }

        /// <summary>
        /// The picked row itself; after a true dialog result, callers read its TRACKING_STATUS,
        /// NAME and ALIAS columns.
        /// </summary>
        private DataRow _dataRow;

        public DataRow DataRow
        {
            get { return _dataRow; }
            set { _dataRow = value; RaisePropertyChanged("DataRow"); }
        }

        /// <summary>
        /// The full result of the last Query, kept so that clearing the search text restores the
        /// list without another database call.
        /// </summary>
        private System.Data.DataTable _saveData;

        public System.Data.DataTable SaveData
        {
            get { return _saveData; }
            set { _saveData = value; RaisePropertyChanged("SaveData"); }
        }

        private System.Data.DataTable _dataTable;

        public System.Data.DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private Dictionary<string, dynamic> _data = new Dictionary<string, dynamic>();

        public Dictionary<string, dynamic> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }



        /// <summary>
        /// 轨迹信息选择
        /// </summary>
        private void SelectTrack()
        {
            try
            {
                // A null search text and a blank one both show the full list again; the two checks
                // end the same way.
                if (TrackText == null)
                {
                    this.DataTable = this.SaveData;
                    return;
                }
                if (string.IsNullOrWhiteSpace(TrackText.ToString().Trim()))
                {
                    this.DataTable = this.SaveData;
                    return;
                }
                // The text is wrapped in wildcards and bound once for each of the three
                // placeholders; e.g. "ship" becomes "%ship%" for every ?, so entries whose code or
                // name contains it match.
                var like = "%" + TrackText + "%";
                var parameters = new object[] { like, like, like };
                var str1 = "and t .code like ? or t .name like ? or t .name like ?";
                // The search selects the same columns with the same 5000-row cap and newest-first
                // order as Query, so the grid layout does not change.
                string sql1 = string.Format(
                @"select * from
                                            (
                                select
	                                t .id,
	                                t .code,
	                                t .name,
	                                t .alias,
	                                t .tracking_status
                                from
	                                t_tracking_config t
                             where 1 = 1 {0} order by t.create_date desc
                                            ) where rownum <= 5000 ", str1);
                // The filtered table replaces DataTable but not SaveData, so the snapshot used for
                // a blank search is kept.
                this.DataTable = DataRequest.Query(sql1, parameters, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        public void Query()
        {
            try
            {
                string sql = string.Format(
                       @"select * from
                                            (
                                select
	                                t .id,
	                                t .code,
	                                t .name,
	                                t .alias,
	                                t .tracking_status
                                from
	                                t_tracking_config t
                             where 1 = 1 order by t.create_date desc
                                            ) where rownum <= 5000 ");
                if (!string.IsNullOrEmpty(sql))
                {
                    // Loading runs on a worker thread, and the completed handler stores the
                    // result.
                    System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // DataTable is set to null first, so the grid empties while the load
                            // runs.
                            DataTable = null;
                            var data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        // Both properties get the same table instance, so checks made in the grid
                        // also show in SaveData; if loading threw, e.Result was never set and both
                        // end up null.
                        DataTable = (System.Data.DataTable)e.Result;
                        SaveData = (System.Data.DataTable)e.Result;
                    };
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 赋值返回
        /// </summary>
        /// <param name="win"></param>
        public void OK(Window win)
        {
            try
            {
                // When nothing is selected, the else branch shows a message and the dialog stays
                // open.
                var data = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()));
                // The Where is lazy, so bool.Parse on each row's IsSelected text runs here; any
                // value other than "True" or "False" throws and is reported by the catch.
                if (data.Any())
                {
                    // With several checked rows, each one overwrites the properties in turn, so
                    // the caller gets the last checked row in table order.
                    foreach (DataRow row in data)
                    {
                        TrackingStatus = Converter.Convert<string>(row["TRACKING_STATUS"]);
                        LocalInfo = Converter.Convert<string>(row["NAME"]);
                        StandardInfo = Converter.Convert<string>(row["ALIAS"]);

                        Track_code = Converter.Convert<string>(row["CODE"]);
                        DataRow = row;
                    }
                    // A null window only records the choice; with a window, DialogResult true
                    // makes ShowDialog return true to the caller.
                    if (win != null)
                    {
                        win.DialogResult = true;
                        win.Close();
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Cancel(Window win)
        {
            try
            {
                // Closing without setting DialogResult makes ShowDialog return false, so the
                // caller copies nothing.
                if (win != null)
                {
                    win.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
