/*
 * Drives the client list screen: it builds a parameterised query from the filter fields in Data
 * and the date range, and runs it on a BackgroundWorker into DataTable. The screen also opens the
 * add and edit dialogs, posts deletes for the ticked rows and exports the grid. The Data keys set
 * in the constructor must exist before Query runs, because Query reads them with the dictionary
 * indexer. Add, update and Delete each call Query again after they succeed, so the grid reflects
 * the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Data;
using System.Globalization;
using Microsoft.Win32;
using Newtonsoft.Json;
using Export;
using System.ComponentModel;
using TMS.Client.Utils;
using TMS.Client.Views.CM;
using TMS.Client.Models;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 客户资料管理
    /// </summary>
    public class CustomerDataManagementListViewModel : NotificationObject
    {

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// 客户管理可操作
        /// </summary>
        private bool _isDisplayM;

        /// <summary>
        /// True when the user holds the W_ClientManage write permission; it is set once, in the
        /// constructor.
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged("IsDisplayM");
            }
        }
        private string _clientManageAuth;

        /// <summary>
        /// Holds a Visibility name, "Visible" or "Collapsed", derived from IsDisplayM so the view
        /// can bind the management controls' visibility to it.
        /// </summary>
        public string ClientManageAuth
        {
            get { return _clientManageAuth; }
            set
            {
                _clientManageAuth = value;
                this.RaisePropertyChanged("ClientManageAuth");
            }
        }


        public CustomerDataManagementListViewModel()
        {
     
            // Seeds every filter key. Query indexes Data directly and calls ToString on the text
            // fields, so these keys and their empty-string defaults must be present. STATUS starts
            // null, which Query reads as "any status except 1".
            Data.Add("ACCOUNT", "");
            Data.Add("MOBILE_PHONE", "");
            Data.Add("EMAIL", "");
            Data.Add("MANAGENAME", "");
            Data.Add("NAME", "");
            Data.Add("STATUS", null);

            IsDisplayM = UserPermition.HasPermition("W_ClientManage"); //写入权限

            if (IsDisplayM)
            {
                ClientManageAuth = "Visible";
            }
            else
            {
                ClientManageAuth = "Collapsed";
            }


            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(update);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            ExportCommand = new DelegateCommand(Export);

        }

        #region 属性

        private bool _isLoading = false;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        private DataTable _dataTable;

        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }
        private DataRowView _row;

        /// <summary>
        /// The grid's current row; update reads its ID to choose which client to edit.
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        private bool? _IsSelectAll = false;
        /// <summary>
        /// 全选
        /// </summary>
        public bool? IsSelectAll
        {
            get { return _IsSelectAll; }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll.HasValue && DataTable != null)
                {
                    foreach (DataRow dr in DataTable.Rows)
                    {

                        dr["IsSelected"] = value;
                    }
                }
                this.RaisePropertyChanged("IsSelectAll");
            }
        }
        private Dictionary<string, object> _data = new Dictionary<string, object>();

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        private DateTime? _startTime;

        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                this.RaisePropertyChanged("StartTime");
            }
        }
        private DateTime? _endTime;

        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }


        #endregion




        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                #region 公共的Where1

                // Each clause is appended with a ? placeholder, and its value is added to
                // parameters in the same order. The placeholders are bound by position, so the two
                // must stay in step.
                string where = "";
                List<object> parameters = new List<object>();

                //状态
                if (Data["STATUS"] == null)
                {
                    where += string.Format("AND T .STATUS!=1");
                }
                if (Data["STATUS"] != null)
                {
                    where += string.Format("AND T .STATUS=? ");
                    parameters.Add(Data["STATUS"].ToString());
                }

                //手机号
                if (!string.IsNullOrEmpty(Data["MOBILE_PHONE"].ToString()))
                {
                    where += string.Format("AND T .MOBILE_PHONE=? ");
                    parameters.Add(Data["MOBILE_PHONE"].ToString());
                }

                //邮箱
                if (!string.IsNullOrEmpty(Data["EMAIL"].ToString()))
                {
                    where += string.Format("AND T .EMAIL=? ");
                    parameters.Add(Data["EMAIL"].ToString());
                }

                //负责人
                if (!string.IsNullOrEmpty(Data["MANAGENAME"].ToString()))
                {
                    where += string.Format("AND T .MANAGER_NAME=? ");
                    parameters.Add(Data["MANAGENAME"].ToString());
                }

                //姓名
                if (!string.IsNullOrEmpty(Data["NAME"].ToString()))
                {
                    where += string.Format("AND (T .NAME like '%'||?||'%' or T .Pay_Account like '%'||?||'%')");
                    parameters.Add(Data["NAME"].ToString());
                    parameters.Add(Data["NAME"].ToString());
                }

                //创建时间
                if (StartTime != null)
                {
                    string a = StartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string AtTime2 = "TO_DATE(?,'yyyy-mm-dd')";
                    parameters.Add(a);
                    where += string.Format("AND trunc(T .CREATE_DATE)>={0}", AtTime2);
                }

                if (EndTime != null)
                {
                    string b = EndTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string AtTime1 = "TO_DATE(?,'yyyy-mm-dd')";
                    parameters.Add(b);
                    where += string.Format("AND trunc(T .CREATE_DATE)<={0}", AtTime1);
                }



                #endregion

                #region 公共的Where2
                //是否有查询权限
                bool IsDisplay = UserPermition.HasPermition("Q_Client");
                // Users holding Q_Client see only clients whose MANAGER_NAME equals their own
                // Environmental.Name; users without it get no such restriction.
                if (IsDisplay)
                {
                    //负责人
                    where += string.Format("AND T .MANAGER_NAME=? ");
                    parameters.Add(Environmental.Name);
                }


                #endregion

                #region SQL
                //查询
                var sql = string.Format(@"
                                            select * from
                                            (
                                                select
                                                    t.id,
                                                    t.telephone,
                                                    t.mobile_phone,
                                                    t.email,
                                                    t.name,
                                                    t.manager_name,
                                                    t.create_date,
                                                    t.status,
                                                    PAY_ACCOUNT account
                                                from
                                                    t_client t
                                              where 1 = 1 {0} order by t.create_date desc
                                            ) where rownum <= 5000 ", where);
                #endregion

                #region 异步
                if (!string.IsNullOrEmpty(sql))
                {
                    //异步
                    var mbw = new BackgroundWorker();


                    //方法
                    mbw.DoWork += (sender, e) =>
                    {
                        try
                        {

                            IsLoading = true;
                            // The returned table goes through e.Result, so DataTable is assigned
                            // in RunWorkerCompleted rather than here.
                            var data = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse);

                            e.Result = data;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };


                    //完成后执行
                    mbw.RunWorkerCompleted += (sender, e) =>
                    {
                        // If DoWork caught an exception, e.Result was never set, so DataTable
                        // becomes null and the grid shows nothing.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };

                    //开始执行异步
                    DataTable?.Clear();
                    mbw.RunWorkerAsync();
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void Add()
        {
            try
            {
                // An Id of 0 tells the input view model to create a new client rather than edit
                // one.
                CustomerDataManagementInputWindow showDialog = new CustomerDataManagementInputWindow();
                (showDialog.DataContext as CustomerDataManagementInputViewModel).Id = 0;
                bool? result = showDialog.ShowDialog();
                if (result == true)
                {
                    this.Query();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void update()
        {
            int? id = null;
            if (Row != null)
            {
                // The grid row's ID column selects the client the input dialog edits; a result of
                // true means it saved, so the list is queried again.
                id = Converter.Convert<int?>(Row["ID"]);
                CustomerDataManagementInputWindow showDialog = new CustomerDataManagementInputWindow();
                (showDialog.DataContext as CustomerDataManagementInputViewModel).Id = id;

                bool? result = showDialog.ShowDialog();
                if (result == true)
                {
                    this.Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }


        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {

                // The IDs of rows whose IsSelected value parses as true. The list is null when no
                // query has filled DataTable yet, which leads to the "please check" message below.
                List<string> list = DataTable?.AsEnumerable().Where((DataRow i) => bool.Parse(i["IsSelected"].ToString())).Select((DataRow i) => i["ID"].ToString()).ToList();

                if (list != null && list.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.CustomerData"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // The request body is a JSON array of objects such as
                        // [{"id":12},{"id":15}], one per ticked row.
                        var _jArray = new List<object>();
                        foreach (var item in list)
                        {
                            var obj = new Dictionary<string, long>();
                            obj.Add("id", long.Parse(item.ToString()));
                            _jArray.Add(obj);
                        }
                        try
                        {
                            var json = JsonConvert.SerializeObject(_jArray);
                            // The third argument, 1000 * 60, works out to 60000. Only a Status of
                            // "success" counts as deleted; any other status shows the server's
                            // Message.
                            var result01 = DataRequest.Post<int?>("/client/delete", json, 1000 * 60);
                            if (result01.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result01.Message);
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
                return;
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            // Each column pairs a localized header with a DataTable column name. ACCOUNT exists
            // because the query aliases PAY_ACCOUNT to it.
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Name"), "NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Account"), "ACCOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.MobliePhone"), "TELEPHONE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Email"), "EMAIL"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.HandlePerson"), "MANAGER_NAME"));
            // STATUS is exported through ResourceUtils.Status with the "Client" group instead of
            // its raw value.
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.State"), "STATUS", (value) =>
            {
                return ResourceUtils.Status("Client", value);
            }));
            // Exports the rows currently in DataTable, so the file matches the last query's
            // filters and its 5000-row limit.
            ExportUtils.ToExcel(DataTable, columns, Language.Get("Lang.Client"));
        }

    }

}
