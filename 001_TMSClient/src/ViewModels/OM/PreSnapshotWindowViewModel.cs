/*
 * Shows one order snapshot in a grid: the JSON in SnapShotString is parsed, turned into a
 * DataTable with DataHelper, and enriched with client and service-provider names read from the
 * database. SnapShotString must be set before LoadedCommand runs, since Loaded reads it once and
 * publishes the result through DataList. Failures during parsing or lookup are shown in a message
 * box and leave DataList as it was.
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
using TMS.Client.Model;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.OM
{
    /// <summary>
    /// 预快照-订单信息
    /// </summary>
    public class PreSnapshotWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Only wires the load command; no data is read until the view triggers it.
        /// </summary>
        public PreSnapshotWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(Loaded);
        }
        /// <summary>
        /// Does nothing when SnapShotString is null or empty, so DataList stays null.
        /// </summary>
        private void Loaded()
        {
            List<SnapShot> data = new List<SnapShot>();
            if (!string.IsNullOrEmpty(SnapShotString))
            {
                try
                {
                    // The string is wrapped in square brackets so that a bare JSON object, or
                    // several comma-separated objects, deserializes as a list; for example,
                    // {"id":5} becomes [{"id":5}].
                    data = JsonConvert.DeserializeObject<List<SnapShot>>(string.Format("[{0}]", SnapShotString));
                    // Columns come out upper-cased (clientId becomes CLIENTID, serviceTypeId
                    // becomes SERVICETYPEID), which is why the lookups below use those names.
                    DataTable dt = DataHelper.GetDataTable<SnapShot>(data);
                    // Display-only columns that are filled from database lookups rather than from
                    // the snapshot JSON.
                    dt.Columns.Add("CLIENT_NAME", typeof(String));
                    dt.Columns.Add("MANAGER_NAME", typeof(String));
                    dt.Columns.Add("SERVICE_USER_NAME", typeof(String));
                    dt.Columns.Add("SERVICETYPENAME", typeof(String));
                    dt.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
                    // Only the first snapshot row is enriched; when the table is empty, the values
                    // are written to this detached row, which never appears in DataList.
                    DataRow dr = dt.NewRow();
                    if(dt.Rows.Count>=1)
                    {
                        dr = dt.Rows[0];
                    }
                    Dictionary<string, object> m = new Dictionary<string, object>();
                    // The client id from the row is formatted straight into the SQL, and the inner
                    // select drops clients whose feature is 'test' in any letter case, while
                    // keeping clients with no feature.
                    m = DataRequest.QueryDictionary(string.Format("select  t.name,t.MANAGER_NAME,t.SERVICE_USER_NAME from (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) t where t.id = {0}", Converter.Convert<int?>(dr["CLIENTID"])));
                    // The result dictionary is read with upper-case keys (NAME, MANAGER_NAME),
                    // matching the column names returned by the query.
                    dr["CLIENT_NAME"] = Converter.Convert<string>(m["NAME"]);
                    dr["MANAGER_NAME"] = Converter.Convert<string>(m["MANAGER_NAME"]);
                    dr["SERVICE_USER_NAME"] = Converter.Convert<string>(m["SERVICE_USER_NAME"]);
                    // Looks up the provider name by the snapshot's service type id and writes it
                    // into SERVICETYPENAME.
                    m = DataRequest.QueryDictionary(string.Format("SELECT name FROM t_service_provider where id = {0}", Converter.Convert<int>(dr["SERVICETYPEID"])));
                    // The null-conditional index gives a null name when the lookup returns no
                    // dictionary.
                    dr["SERVICETYPENAME"] = Converter.Convert<string>(m?["NAME"]);
                    // Assigning through the property raises the change notification, so the grid
                    // binds to the finished table.
                    DataList = dt;
                }
                catch (Exception e)
                {
                    // Any failure in parsing, table building or either query ends here, and
                    // DataList keeps its previous value.
                    MessageBox.Show("Exception:" + e.Message);
                }
            }
        }
        #region public属性

        /// <summary>加载事件</summary>
        public DelegateCommand LoadedCommand { get; set; }


        /// <summary>
        /// 数据
        /// </summary>
        private DataTable _dataList;
        /// <summary>
        /// Bound by the view; every assignment raises PropertyChanged, even when the same table is
        /// assigned again.
        /// </summary>
        public DataTable DataList
        {
            get { return _dataList; }
            set
            {
                _dataList = value;
                RaisePropertyChanged("DataList");
            }
        }


        /// <summary>
        /// 快照数据流
        /// </summary>
        private string _SnapShotString;
        /// <summary>
        /// Input for Loaded; changing it after loading does not rebuild DataList by itself.
        /// </summary>
        public string SnapShotString
        {
            get { return _SnapShotString; }
            set
            {
                _SnapShotString = value;
                RaisePropertyChanged("SnapShotString");
            }
        }

        #endregion



        #region 内部类
        /// <summary>
        /// 快照类
        /// </summary>
        public class SnapShot
        {
            /// <summary>id</summary>
            public int id { get; set; }


            /// <summary>orderId</summary>
            public int orderId { get; set; }


            /// <summary>clientId</summary>
            public int clientId { get; set; }


            /// <summary>expressModelCode</summary>
            public string expressModelCode { get; set; }


            /// <summary>cargoType</summary>
            public int cargoType { get; set; }


            /// <summary>weight</summary>
            public double weight { get; set; }


            /// <summary>des</summary>
            public string des { get; set; }


            /// <summary>receiverName</summary>
            public string receiverName { get; set; }


            /// <summary>receiverAddr</summary>
            public string receiverAddr { get; set; }


            /// <summary>receiverCity</summary>
            public string receiverCity { get; set; }


            /// <summary>receiverPostcode</summary>
            public string receiverPostcode { get; set; }


            /// <summary>receiverProvince</summary>
            public string receiverProvince { get; set; }


            /// <summary>receiverCountry</summary>
            public string receiverCountry { get; set; }


            /// <summary>receiverPhone</summary>
            public string receiverPhone { get; set; }


            /// <summary>receiverSms</summary>
            public string receiverSms { get; set; }


            /// <summary>waybillNum</summary>
            public string waybillNum { get; set; }


            /// <summary>referNum</summary>
            public string referNum { get; set; }


            /// <summary>transferNum</summary>
            public string transferNum { get; set; }


            /// <summary>pieces</summary>
            public int pieces { get; set; }


            /// <summary>source</summary>
            public string source { get; set; }


            /// <summary>createUser</summary>
            public string createUser { get; set; }


            /// <summary>createDate</summary>
            public string createDate { get; set; }


            /// <summary>modifyUser</summary>
            public string modifyUser { get; set; }


            /// <summary>modifyDate</summary>
            public string modifyDate { get; set; }


            /// <summary>status</summary>
            public int status { get; set; }


            /// <summary>TrackingNetwork</summary>
            public string trackingNetwork { get; set; }


            /// <summary>serviceTypeId</summary>
            public int serviceTypeId { get; set; }


        }
        #endregion

    }
}
