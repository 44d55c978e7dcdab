/*
 * Backs a screen listing outbound orders. The bound filter properties feed Query, which builds a
 * SQL WHERE fragment, runs the select through DataRequest.Query and replaces DataTable with the
 * result. Selection lives in an IsSelected column of that table: IsSelectAll writes it for every
 * row, and Delete reads it to collect the ids it posts to the server. After a successful delete,
 * Query runs again to reload the grid, so the filters in force at that moment decide what
 * reappears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views;
using M = TMS.Client.Model.P2P;
using Newtonsoft.Json;
using TMS.Client.Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.ViewModels
{
    public class OutGoodsTotalOrdersViewModel : NotificationObject
    {
		#region 属性

        /// <summary>
        /// Replaced wholesale by each Query call; the grid and the selection logic both work off
        /// the instance held here.
        /// </summary>
        DataTable _dataTable = null;

        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }

        DataRowView _row = null;

        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        
        /// <summary>
        /// Three-state flag: true or false is pushed into every loaded row, while null leaves each
        /// row's own value untouched.
        /// </summary>
        bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                // The null check on DataTable lets the flag be set before any query has run;
                // without it the loop would throw on a missing table.
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow o in DataTable.Rows)
                    {
                        // Assumes the loaded table has an IsSelected column, which Query requests
                        // through DataColumnUtils.IsSelectedDefaultFalse.
                        o["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }
        #region 查询条件

        /// <summary>
        /// Each filter field below is read only by Query, and a null or empty value means that
        /// condition is left out of the WHERE text.
        /// </summary>
        public int? _serviceProviderId = null;//服务商

        public int? ServiceProviderId
        {
            get
            {
                return _serviceProviderId;
            }
            set
            {
                _serviceProviderId = value;
                RaisePropertyChanged("ServiceProviderId");
            }
        }

        public string _expressModelCode;//货运方式
        public string ExpressModelCode
        {
            get
            {
                return _expressModelCode;
            }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }
        public string _clientName;//客户
        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
        public int? _clientId = null;
        public int? ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }
        /// <summary>
        /// Starts true, so Number is matched against both the waybill and transfer columns unless
        /// the view changes the mode.
        /// </summary>
        public bool _mixing = true;//混合
        public bool Mixing
        {
            get
            {
                return _mixing;
            }
            set
            {
                _mixing = value;
                RaisePropertyChanged("Mixing");
            }
        }

        public bool _waybillNumber = false;//运单号
        public bool WaybillNumber
        {
            get
            {
                return _waybillNumber;
            }
            set
            {
                _waybillNumber = value;
                RaisePropertyChanged("WaybillNumber");
            }
        }
        public bool _transfernumber = false;//中转号
        public bool Transfernumber
        {
            get
            {
                return _transfernumber;
            }
            set
            {
                _transfernumber = value;
                RaisePropertyChanged("Transfernumber");
            }
        }
        public string _number;
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                RaisePropertyChanged("Number");
            }
        }
        /// <summary>
        /// Must equal one of the three case labels in Query to add a date range; any other value
        /// hits the default branch and adds no date condition.
        /// </summary>
        public string _dateType = "业务日期";//日期类型
        public string DateType
        {
            get
            {
                return _dateType;
            }
            set
            {
                _dateType = value;
                RaisePropertyChanged("DateType");
            }
        }

        /// <summary>
        /// Kept as text and spliced into TO_DATE(...,'yyyy-mm-dd'), so its format has to match that
        /// mask or the database raises an error that Query shows in a message box.
        /// </summary>
        public string _startTime;
        public string StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        public string _endTime;
        public string EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public string _des;
        public string Des
        {
            get
            {
                return _des;
            }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }

        public int? _status = null;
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
        #endregion
        #endregion

        #region 命令
        public DelegateCommand AddCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand UpdateCommand { get; private set; }
        #endregion

        public OutGoodsTotalOrdersViewModel()
        {

             AddCommand = new DelegateCommand(Add);
             DeleteCommand = new DelegateCommand(Delete);
             QueryCommand = new DelegateCommand(Query);
             UpdateCommand = new DelegateCommand(Update);

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding quoted literal; null
        /// passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the filter by appending one condition per set field after "where 1=1", so every
        /// condition can start with "and". For example, ServiceProviderId = 5 and Status = 2 give
        /// "and t.service_provider_id='5'and t.status='2'".
        /// </summary>
        public void Query()
        {
            try
            {
                string strWhere = "";   
                if (ServiceProviderId != null)
                {
                    //服务商
                    strWhere += string.Format("and t.service_provider_id='{0}'", ServiceProviderId);
                }
                if (!string.IsNullOrEmpty(ExpressModelCode))
                {
                    //货运方式
                    strWhere += string.Format("and t.express_model_code='{0}'", EscapeSql(ExpressModelCode));
                }
                // The client filter uses ClientId, but only while ClientName is non-empty, so
                // clearing the name drops the client condition even if an id is still stored.
                if (!string.IsNullOrEmpty(ClientName))
                {
                    //客户
                    if(ClientId!=null)
                    strWhere += string.Format("and t.client_id='{0}'", ClientId);
                }
                if (Mixing == true)
                {
                    //混合
                    if (!string.IsNullOrEmpty(Number))
                    {
                        // LIKE is used without adding % around Number, so it acts as an exact
                        // match unless the user types % or _ wildcards.
                        strWhere += string.Format("and (t .waybill_num like '{0}' or t.transfer_num like '{1}')", EscapeSql(Number), EscapeSql(Number));
                    }
                }
                // These mode flags are independent: if Mixing and WaybillNumber are both true,
                // both conditions are appended and ANDed together.
                if (WaybillNumber == true)
                {
                    //运单号
                    strWhere += string.Format("and t .waybill_num like '{0}'", EscapeSql(Number));
                }
                if (Transfernumber == true)
                {
                    //中转号
                    strWhere += string.Format("and t.transfer_num like '{0}'", EscapeSql(Number));
                }

                if (!string.IsNullOrEmpty(DateType))
                {
                    //日期类型
                    switch (DateType)
                    {
                        case "业务日期":
                            {
                                if (!string.IsNullOrEmpty(StartTime))
                                {
                                    string t_starttime = "'" + EscapeSql(StartTime) + "'";
                                    var starttime = string.Format("{0}{1}{2}", "TO_DATE(", t_starttime, ",'yyyy-mm-dd')");
                                    // trunc strips the time of day, so an end date includes the
                                    // whole of that day. An EndTime of X yields " AND trunc(T
                                    // .CREATE_DATE)<=TO_DATE('X','yyyy-mm-dd')".
                                    strWhere += string.Format(" AND trunc(T .CREATE_DATE)>={0}", starttime);//制单日期
                                }
                                if (!string.IsNullOrEmpty(EndTime))
                                {
                                    string t_endtime = "'" + EscapeSql(EndTime) + "'";
                                    var endtime = string.Format("{0}{1}{2}", "TO_DATE(", t_endtime, ",'yyyy-mm-dd')");
                                    strWhere += string.Format(" AND trunc(T .CREATE_DATE)<={0}", endtime);//制单日期
                                }
                            }
                            break;
                        // Same range logic as the previous case, applied to OUT_DATE instead.
                        case "出入日期":
                            {
                                if (!string.IsNullOrEmpty(StartTime))
                                {
                                    string t_starttime = "'" + EscapeSql(StartTime) + "'";
                                    var starttime = string.Format("{0}{1}{2}", "TO_DATE(", t_starttime, ",'yyyy-mm-dd')");
                                    strWhere += string.Format(" AND trunc(T .OUT_DATE)>={0}", starttime);
                                }
                                if (!string.IsNullOrEmpty(EndTime))
                                {
                                    string t_endtime = "'" + EscapeSql(EndTime) + "'";
                                    var endtime = string.Format("{0}{1}{2}", "TO_DATE(", t_endtime, ",'yyyy-mm-dd')");
                                    strWhere += string.Format(" AND trunc(T .OUT_DATE)<={0}", endtime);
                                }
                            }

                            break;
                        // Same range logic again, applied to SIGN_DATE.
                        case "签收日期":
                            {
                                if (!string.IsNullOrEmpty(StartTime))
                                {
                                    string t_starttime = "'" + EscapeSql(StartTime) + "'";
                                    var starttime = string.Format("{0}{1}{2}", "TO_DATE(", t_starttime, ",'yyyy-mm-dd')");
                                    strWhere += string.Format(" AND trunc(T .SIGN_DATE)>={0}", starttime);
                                   
                                }
                                if (!string.IsNullOrEmpty(EndTime))
                                {
                                    string t_endtime = "'" + EscapeSql(EndTime) + "'";
                                    var endtime = string.Format("{0}{1}{2}", "TO_DATE(", t_endtime, ",'yyyy-mm-dd')");
                                    strWhere += string.Format(" AND trunc(T .SIGN_DATE)<={0}", endtime);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                //备注
                if (!string.IsNullOrEmpty(Des))
                {
                    strWhere += string.Format("and t.des='{0}'", EscapeSql(Des));
                }
                //状态
                if (Status != null)
                {
                    strWhere += string.Format("and t.status='{0}'", Status);
                }
                // The joins are left joins, so orders without a matching client or express model
                // still appear with empty name columns.
                string queryStr = string.Format(
                              @"
                                select
	                                t . id,
	                                c. name,
	                                t .waybill_num,
	                                t .transfer_num,
	                                t .out_date,
	                                e . name as expressname,
	                                t .weight,
	                                t .total_amount,
	                                t .des,
	                                t .manager_name
                                from
	                                t_order t
                                left join t_client c on t .client_id = c. id
                                left join t_express_model e on t .express_model_code = e .code
                                where 1=1 {0}
                            ", strWhere);
                // Assigning the property rather than the field raises DataTable change
                // notification so the bound grid refreshes. A failure anywhere in building or
                // running the query leaves the previous table in place and shows the exception
                // text.
                DataTable = DataRequest.Query(queryStr, DataColumnUtils.IsSelectedDefaultFalse);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }



        /// <summary>
        /// 增加
        /// </summary>
        public void Add()
        {
            try
            {

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                // Collects the ID of every row whose IsSelected text parses as true. DataRow name
                // lookup is case-insensitive here, so "ID" finds the selected "id" column. A null
                // DataTable or a non-boolean cell throws, which the catch below reports.
                List<string> ids = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (ids.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.PriceList"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Each id string is parsed to long. The list is sent as a JSON array of
                        // M.Delete objects, one per selected row.
                        List<M.Delete> req = ids.Select(i => new M.Delete { id = long.Parse(i) }).ToList();
                      
                        var str = JsonConvert.SerializeObject(req);
                        // The third argument is 60 * 1000 = 60000; only a Status of "success"
                        // counts as success, and any other status shows the returned Message.
                        var res = DataRequest.Post<int?>("/order/delete", str, 60 * 1000);
                        if (res.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            // Reloads with the current filters so deleted orders drop out of the
                            // grid and the selection state is rebuilt from the new table.
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + res.Message);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Update()
        {
            // Depends on Row being set by the view's current-item binding; with nothing selected,
            // the user gets the same prompt that Delete shows.
            if (Row != null)
            {
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
    }
}
