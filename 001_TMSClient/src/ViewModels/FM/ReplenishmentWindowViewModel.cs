/*
 * A list window view model that builds a SQL template when the window loads, runs it on a
 * background worker and binds the result, with an added IsSelected column, to DataList. Menu
 * dispatches toolbar actions by their name. The delete action collects the IDs of checked rows,
 * asks for confirmation, posts them as JSON and, on success, removes those rows locally through
 * DeleteRows. MenuPermition holds visibility values for the add, modify and delete buttons.
 * SomeData and BillData are plain property bags.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.ViewModels.CM;

namespace TMS.Client.ViewModels.FM
{
    class ReplenishmentWindowViewModel : NotificationObject
    {
        /// <summary>
        /// A format template: {0} takes the where clause and {1} the order clause. It is set in
        /// Loaded, so Query only works after Loaded has run.
        /// </summary>
        string BaseSql;

        private bool? _isLoading = false;

        public DelegateCommand LoadedCommand { get; set; }
        public DelegateCommand UnLoadedCommand { get; set; }
        public DelegateCommand RefreshCommand { get; set; }
        public DelegateCommand RowDoubleClickCommand { get; set; }
        /// <summary>
        /// Exposed as a delegate so the view can call Search with the text it is given.
        /// </summary>
        public Action<string> SearchAction { get; set; }
        public DelegateCommand<string> MenuCommand { get; set; }
        private DataTable _dataList;
        public DataTable DataList { get => _dataList; set { _dataList = value; RaisePropertyChanged("DataList"); } }
        private DataRowView _row;
        public DataRowView Row { get => _row; set { _row = value; RaisePropertyChanged("Row"); } }
        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }
        public bool? IsLoading { get => _isLoading; set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }
        private MenuPermition _permition = new MenuPermition();
        /// <summary>
        /// Starts as a new MenuPermition whose Visibility fields hold the enum default, Visible, so
        /// all three buttons show until something changes them.
        /// </summary>
        public MenuPermition Permition { get => _permition; set { _permition = value; RaisePropertyChanged("Permition"); } }

        public ReplenishmentWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(Loaded);
            UnLoadedCommand = new DelegateCommand(UnLoaded);

            RefreshCommand = new DelegateCommand(Refresh);
            RowDoubleClickCommand = new DelegateCommand(RowDoubleClick);
            SearchAction = new Action<string>(Search);

            MenuCommand = new DelegateCommand<string>(Menu);
        }

        /// <summary>
        /// Order matters here: BaseSql must be assigned before Query formats it.
        /// </summary>
        void Loaded()
        {
            MenuInit();

            BaseSql = @"
                            select  ''id,''name from dual where 1=1  {0} {1}
                            ";

            Query();
        }

        void UnLoaded()
        {

        }

        /// <summary>
        /// Each operation name is compared separately, case-sensitively, with Equals. A null name
        /// throws NullReferenceException at the first check.
        /// </summary>
        void Menu(string aOperType)
        {
            if (aOperType.Equals("Add"))
            {
                try
                {
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception:" + ex.Message);
                }
            }
            if (aOperType.Equals("Mod"))
            {

                // Each row's IsSelected text must parse as True or False; the IDs of rows parsed
                // as true are collected.
                List<string> sel = DataList?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                // Modify needs exactly one checked row: zero or two or more rows show the prompt
                // and return.
                if (sel == null || sel.Count != 1)
                {
                    MessageBox.Show(Language.TryGet("Lang.PleaseSelectedOne"));
                    return;
                }
                try
                {
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception:" + ex.Message);
                }

            }
            if (aOperType.Equals("Del"))
            {
                List<string> sel = DataList?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                // Delete needs at least one checked row; otherwise the user is asked to check the
                // data.
                if (sel != null && sel.Count > 0)
                {
                    var result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Discount"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        try
                        {
                            // Serializes to an object with a single ids array holding the selected
                            // ID strings.
                            var ids = new { ids = sel };
                            var dataJson = JsonConvert.SerializeObject(ids);
                            var r = DataRequest.Post<int?>("/XX/XX/XX", dataJson);
                            if (r.Status == "success")
                            {
                                Toast.Show(Language.Get("Lang.DeleteSuccess"));
                                // Removes only rows whose ID was sent. A List<DataRow> binds to
                                // the object overload of DeleteRows, not the single-row one.
                                DeleteRows(DataList.AsEnumerable().Where(i => sel.Contains(i["ID"].ToString())).ToList());
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + r.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Exception:" + ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                }

            }
            if (aOperType.Equals("DownloadTemplate"))
            {
            }
            if (aOperType.Equals("Import"))
            {
            }
        }

        void Refresh()
        {

        }

        public void Search(string str)
        {

        }

        void RowDoubleClick()
        {

        }

        /// <summary>
        /// With an empty where clause, the formatted SQL is the dual query followed by " order by
        /// id". The parameter list stays empty.
        /// </summary>
        void Query()
        {
            try
            {
                string whereSql = "";
                List<object> parameters = new List<object>();

                string sql = $"{string.Format(BaseSql, whereSql, " order by id")}";
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // Set on the worker thread; RunWorkerCompleted clears it again.
                            IsLoading = true;
                            var data = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            // If the query throws, the message is shown and e.Result stays null,
                            // so the completion handler sets DataList to null.
                            MessageBox.Show(ex.Message);
                        }

                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        DataList = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    // Empties the current rows before the worker starts, so the grid is blank
                    // until the new table arrives.
                    DataList?.Clear();
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Expects a List&lt;DataRow&gt;. The as cast yields null for anything else, and the
        /// foreach then throws.
        /// </summary>
        void DeleteRows(object list)
        {
            foreach (DataRow row in list as List<DataRow>)
            {
                DataList.Rows.Remove(row);
            }
        }
        /// <summary>
        /// Removes a single row from DataList.
        /// </summary>
        void DeleteRows(DataRow dr)
        {
            DataList.Rows.Remove(dr);
        }

        /// <summary>
        /// Change-notifying visibility values the view can bind to the add, modify and delete
        /// buttons.
        /// </summary>
        public class MenuPermition : NotificationObject
        {
            private Visibility _addVisibleVisibility;
            private Visibility _modVisibleVisibility;
            private Visibility _delVisibleVisibility;

            public Visibility AddVisible
            {
                get => _addVisibleVisibility;
                set
                {
                    _addVisibleVisibility = value;
                    RaisePropertyChanged("AddVisible");
                }
            }
            public Visibility ModVisible
            {
                get => _modVisibleVisibility;
                set
                {
                    _modVisibleVisibility = value;
                    RaisePropertyChanged("ModVisible");
                }
            }
            public Visibility DelVisible
            {
                get => _delVisibleVisibility;
                set
                {
                    _delVisibleVisibility = value;
                    RaisePropertyChanged("DelVisible");
                }
            }
        }

        /// <summary>
        /// Called first in Loaded, before BaseSql is set and the query runs.
        /// </summary>
        private void MenuInit()
        {
        }
    }

    /// <summary>
    /// Property bag for a service-provider number, weight, cost and two memo fields.
    /// </summary>
    public class SomeData
    {
        public string SERVICEPROVIDER_NUMBER { get; set; }
        public decimal? SERVICEPROVIDER_WEIGHT { get; set; }
        public decimal? SERVICEPROVIDER_COST { get; set; }
        public string SERVICEPROVIDER_MEMO { get; set; }
        public string MEMO { get; set; }
    }
    /// <summary>
    /// Property bag for one comparison row: selection flag, order and client IDs, waybill, transfer
    /// and reference numbers, own and service-provider weights and costs, forecasts, differences, a
    /// hint text and a comparison result code.
    /// </summary>
    public class BillData
    {
        public Boolean IsSelected { get; set; }
        public int? SERVICEPROVIDER_ID { get; set; }
        public decimal? SERVICEPROVIDER_WEIGHT { get; set; }
        public decimal? SERVICEPROVIDER_COST { get; set; }
        public decimal? ORIGINAL_AMOUNT { get; set; }
        public decimal? FORECAST_COST { get; set; }
        public decimal? SERVICEPROVIDER_FORECAST_COST { get; set; }
        public string SERVICEPROVIDER_MEMO { get; set; }
        public string MEMO { get; set; }
        public string HINT_INFORMATION { get; set; }
        public int? ORDER_ID { get; set; }
        public int? CLIENT_ID { get; set; }
        public string WAYBILL_NUM { get; set; }
        public string TRANSFER_NUM { get; set; }
        public string REFER_NUM { get; set; }
        public decimal? WEIGHT { get; set; }
        public decimal? FEE { get; set; }
        public decimal? DIFF_WEIGHT { get; set; }
        public decimal? DIFF_AMOUNT { get; set; }
        public int? COMPARISON_RESULT { get; set; }
    }
}
