/*
 * Backs a picker that lists main waybills from t_main_waybill filtered by status. Query and Search
 * run the same aggregate SQL, with service type and provider names plus per-waybill item count and
 * piece total, and differ only in the where clause. Both put the result into Data for the grid.
 * Delete posts the ticked rows' IDs and re-queries, and Add opens a modal add window and
 * re-queries on success. OK and SelectionChanged copy the current Row's ID and MWB_NUM into Id and
 * Num and close the dialog with a true result, which is how the caller receives the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Data.SqlClient;
using TMS.Client.Utils;
using Newtonsoft.Json;
using TMS.Client.Views.OM;
using System.Data;

namespace TMS.Client.ViewModels
{
    public class MainNumberSelectViewModel : NotificationObject
    {
        #region 成员变量
        /// <summary>
        /// MainNumberState chooses the status filter. Query and Search treat values other than 1
        /// differently, as described at each method.
        /// </summary>
        private int? _mainNumberState;
        private DataTable _data;
        /// <summary>
        /// Row is the grid's current row. OK and SelectionChanged read its ID and MWB_NUM columns.
        /// </summary>
        private DataRowView _row;
        private int? _selectedIndex;

        /// <summary>
        /// Id and Num are the picker's output, set only when a row is confirmed.
        /// </summary>
        private int? _id;//主单id
        private string _num;//主单号 
        #endregion

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> SelectionChangedCommand { get; private set; }
        /// <summary>
        /// SearchAction is a public, settable delegate that defaults to Search, so the view can
        /// pass typed text to it without knowing the method.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        public int? MainNumberState
        {
            get { return _mainNumberState; }
            set
            {
                _mainNumberState = value;
                RaisePropertyChanged("MainNumberState");
            }
        }

        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public string Num
        {
            get { return _num; }
            set
            {
                _num = value;
                RaisePropertyChanged("Num");
            }
        }

        /// <summary>
        /// These are plain auto-properties without change notification, so bound controls are not
        /// told when they change.
        /// </summary>
        public int? VolumetricMethod { get; set; }
        public decimal? VolumetricRate { get; set; }

        public MainNumberSelectViewModel()
        {
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            OKCommand = new DelegateCommand<Window>(OK);
            SelectionChangedCommand = new DelegateCommand<Window>(SelectionChanged);
            SearchAction = Search;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Here state 1 filters on status 1, and every other value, including null, filters on
            // status 2.
            string where = "";
            //出港
            if (MainNumberState == 1)
            {
               where += "t.status=1";
            }
            else
            {
                where += "t.status=2";
            }
            try
            {
                // The subquery counts waybill_num and sums piece per mwb_id. The left join keeps
                // main waybills that have no items, and those rows get null totals. Newest rows
                // come first by create_date.
                string sql = string.Format(@"
                          select t.id,
                               t.mwb_num,
                               t.out_date,
                               t.out_site,
                               t.service_type_id,
                               t1.name as service_type_name,
                               st.name as service_provide_name,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date,
                               m.totalvotes,
                               m.totalnumber,
                               t.status,
                               t.memo
                          from t_main_waybill t
                               left join t_service_type t1 on t.service_type_id = t1.id
                               left join t_service_provider st on t.service_provider_id=st.id
                               left join(select count(t.waybill_num) totalvotes, sum(t.piece) totalnumber, t.mwb_id
                                from t_main_waybill_item t
                                group by t.mwb_id
                            ) m on t.id=m.mwb_id
                            where {0} order by t.create_date desc
                        ", where);
                // Data is replaced on each query. Delete later reads an IsSelected column from it,
                // and the IsSelectedDefaultFalse argument is passed for that column.
                Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Add()
        {
            var win = new OrderCheckOutAddWindow();
            win.ShowDialog();
            var result = win.DialogResult;
            // DialogResult is a nullable bool. Only an explicit true reloads the list, so a
            // cancelled or closed add window leaves the grid as it is.
            if (result == true)
            {
                Query();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Rows are chosen by parsing IsSelected text with bool.Parse, which accepts only
            // "True" or "False" in any case. A DBNull value gives an empty string and throws
            // FormatException, and a null Data also throws. The outer catch reports both.
            try
            {
                //要删除的主单
                var listDelete = Data.AsEnumerable()
                                     .Where(i => bool.Parse(i["IsSelected"].ToString()))
                                     .Select(i => i["ID"].ToString())
                                     .ToList();
                if (listDelete.Count > 0)
                {
                    var confirm = MessageBox.Show(
                        Language.Get("Lang.Alert.ConfirmDeleteSelected",
                            "Lang.MainWaybill"),
                        Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (confirm == MessageBoxResult.OK)
                    {

                        // Each ID becomes its own one-key object. For example, ticked IDs "5" and
                        // "9" serialize to [{"id":5},{"id":9}]. An ID that is not an integer makes
                        // long.Parse throw into the outer catch.
                        List<object> list = new List<object>();
                        foreach (var deleteId in listDelete)
                        {
                            //删除主单
                            var deleteData = new Dictionary<string, long>();
                            deleteData.Add("id", long.Parse(deleteId));
                            list.Add(deleteData);
                        }
                        try
                        {
                            var json = JsonConvert.SerializeObject(list);
                            var result = DataRequest.Post<int?>("/mainwaybill/delete", json, 60000, true);
                            if (result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // After a successful delete the list reloads with Query, so the
                                // status filter follows Query's rule and not any search text.
                                Query();
                            }
                            else
                            {
                                // Unlike the success path, the failure text appends the server's
                                // message.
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
                    // With nothing ticked, no confirmation or request is made.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This does the same work as OK: it fills Id and Num from Row and sets DialogResult to
        /// true, which closes the dialog and hands the choice to the opener.
        /// </summary>
        public void SelectionChanged(Window win)
        {
            if (Row == null)
            {
                return;
            }
            Id = Converter.Convert<int?>(Row["ID"]);
            Num = Converter.Convert<string>(Row["MWB_NUM"]);
            win.DialogResult = true;
        }
        
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="str"></param>
        public void Search(string str)
        {
            // Unlike Query, only states 1 and 2 add a status filter, and other values add none.
            string where = "";
            //出港
            if (MainNumberState == 1)
            {
                where += "t.status=1";
            }
            //中转
            if (MainNumberState == 2)
            {
                where += "t.status=2";
            }
            // Text is trimmed and single quotes are doubled before it goes into the LIKE pattern.
            // For example, state 1 with " A'B " gives t.status=1 and t.mwb_num like '%A''B%'. With
            // no state filter, the " and " joiner is skipped because where is still empty.
            if (!string.IsNullOrEmpty(str))
            {
                where += (where.Length > 0 ? " and " : "") + string.Format("t.mwb_num like '%{0}%'", str.Trim().Replace("'", "''"));
            }
            try
            {
                string sql = string.Format(@"
                          select t.id,
                               t.mwb_num,
                               t.out_date,
                               t.out_site,
                               t.service_type_id,
                               t1.name as service_type_name,
                               st.name as service_provide_name,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date,
                               m.totalvotes,
                               m.totalnumber,
                               t.status,
                               t.memo
                          from t_main_waybill t
                               left join t_service_type t1 on t.service_type_id = t1.id
                               left join t_service_provider st on t.service_provider_id=st.id
                               left join(select count(t.waybill_num) totalvotes, sum(t.piece) totalnumber, t.mwb_id
                                from t_main_waybill_item t
                                group by t.mwb_id
                            ) m on t.id=m.mwb_id
                            where {0} order by t.create_date desc
                        ", where);
                // The result replaces Data just as Query does, including the IsSelected column
                // option.
                Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void OK(Window win)
        {
            // With no current row the window stays open and Id and Num keep their previous values.
            if (Row == null)
            {
                return;
            }
            Id = Converter.Convert<int?>(Row["ID"]);
            Num = Converter.Convert<string>(Row["MWB_NUM"]);
            win.DialogResult = true;
        }

        public void Save()
        {

        }

        public void SelectionChange()
        {

        }
    }
}
