/*
 * Searches compensation records in T_COMPENSATION and opens the dialog for adding one. Query
 * builds a filter from the client name, a whitespace-separated list of waybill numbers and a
 * create-date range, runs it on a BackgroundWorker, and puts the result table in DataList. Add
 * opens IndemnityWindow modally and reruns Query when it returns true, so a saved record appears
 * in the list. Client copies the id and name chosen in ClientSelectWindow into ClientId and
 * ClientName. The constructor sets MenuVisible from the W_Compensation permission.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using TMS.Client.Utils;
using System.Windows;
using TMS.Client.Views.CM;
using System.Text.RegularExpressions;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    class IndemnityViewModel : NotificationObject
    {
        private bool _isLoading = false;
        private string _waybillNumber;
        private int? _clientId;
        private string _clientName;
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private DataTable _dataList;
        private int? _billNumber;
        /// <summary>
        /// Set only in the constructor: Visible when the user holds W_Compensation, Collapsed
        /// otherwise.
        /// </summary>
        private Visibility _menuVisible;


        // 查询
        public DelegateCommand QueryCommand { get; private set; }
        // 新增
        public DelegateCommand AddCommand { get; private set; }
        //获取客户id,点击查询客户的按钮
        public DelegateCommand ClientCommand { get; private set; }

        #region 属性
        /// <summary>
        /// 是否正在加载中
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        // 运单号
        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set
            {
                _waybillNumber = value;
                RaisePropertyChanged("WaybillNumber");
            }
        }
        /// <summary>
        /// 查询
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
        /// 客户ID
        /// </summary>
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        // 交付单号
        public int? BillNumber
        {
            get { return _billNumber; }
            set
            {
                _billNumber = value;
                RaisePropertyChanged("BillNumber");
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }
        // 导航菜单Visible
        public Visibility MenuVisible
        {
            get { return _menuVisible; }
            set
            {
                _menuVisible = value;
                RaisePropertyChanged("MenuVisible");
            }
        }

        #endregion

        // 结构函数
        public IndemnityViewModel()
        {
            // 初始化
            if (UserPermition.HasPermition("W_Compensation"))
            {
                MenuVisible = Visibility.Visible;
            }
            else
            {
                MenuVisible = Visibility.Collapsed;
            }

            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);

            ClientCommand = new DelegateCommand(Client);
        }


        /// <summary>
        /// 查询方法
        /// </summary>
        public void Query()
        {
            try
            {
                // Values are appended in the order their ? placeholders are added to queryStr,
                // which positional binding requires.
                List<Object> parameters = new List<Object>();
                string queryStr = "";
                // This test skips only null or empty names, so a name made of spaces still adds a
                // c.name filter.
                if (!String.IsNullOrEmpty(ClientName))
                {
                    parameters.Add(ClientName);
                    queryStr += " and c.name = ?";
                }
                if (!string.IsNullOrWhiteSpace(WaybillNumber))
                {
                    // Trim removes outer whitespace so the split yields no empty first or last
                    // element. For example, "A1  B2" plus a newline and "C3" gives A1, B2 and C3,
                    // three parameters, and snums ",?,?,?".
                    string[] waybillnums = Regex.Split(WaybillNumber.Trim(), "[\\s]+");
                    string snums = "";
                    foreach (string waybillnum in waybillnums)
                    {
                        parameters.Add(waybillnum);
                        snums += ",?";
                    }
                    // Substring(1) drops the leading comma, turning ",?,?,?" into "?,?,?" for the
                    // IN list.
                    queryStr += string.Format("and t.waybill_num in ({0})", snums.Substring(1));
                }
                if (BeginDate != null)
                {
                    // Formats the date with the invariant culture so the result matches
                    // to_date's 'yyyy-MM-dd' mask.
                    string beginTime = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(beginTime);
                    // trunc compares by calendar day, so both the begin day and the end day are
                    // included in full.
                    queryStr += " and trunc(t .create_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate != null)
                {
                    string endTime = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    parameters.Add(endTime);
                    queryStr += " and trunc(t .create_date)<=to_date(?,'yyyy-MM-dd')";
                }
                // The rownum cap sits outside the ordered subquery, so the 5000 newest records by
                // create_date are kept. The 1=1 lets each filter fragment be appended after it.
                string sqlQuery = string.Format(@" select * from
                                            (
                                            select c.name,
                                                   t.waybill_num,
                                                   t.amount,
                                                   t.create_user,
                                                   t.create_date,
                                                   t.modify_user,
                                                   t.modify_date,
                                                   t.memo,
                                                   t.type
                                              from T_COMPENSATION t
                                              left join t_client c
                                                on t.client_id = c.id
                                                   where 1=1 {0} order by t.create_date desc) where rownum <= 5000 
                                            ", queryStr);

                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    // The ?. skips the clear on the first run, while DataList is still null.
                    DataList?.Clear();
                    BackgroundWorker worker = new BackgroundWorker();
                    // This delegate runs on a worker thread. IsLoading is changed from here, not
                    // on the UI thread; DataList is cleared above, on the UI thread.
                    worker.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        try
                        {
                            IsLoading = true;
                            // If this call throws, the message is shown and e.Result is left null.
                            DataTable dataTable = DataRequest.Query(sqlQuery, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                    {
                        // Runs after DoWork ends. After a failure DataList becomes null, and
                        // IsLoading is cleared in either case.
                        DataList = (DataTable)e.Result; 
                        IsLoading = false;
                    };
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 点击 新增赔偿的 方法
        /// </summary>
        public void Add()
        {

            // 打开赔偿窗口
            var r = new IndemnityWindow();
            // ShowDialog blocks until the compensation window closes. Only a true DialogResult
            // triggers a refresh, so cancelling leaves the list as it was.
            bool? ok = r.ShowDialog();
            if (ok == true)
            {
                // 查询
                this.Query();
            }
        }


        /// <summary>
        /// 点击 选择查询客户的按钮
        /// </summary>
        public void Client()
        {
            var r = new ClientSelectWindow();
            // Only a confirmed selection replaces ClientId and ClientName; cancelling keeps the
            // previous client filter.
            bool? ok = r.ShowDialog();
            if (ok == true)
            {
                this.ClientId = r.ClientId;
                this.ClientName = r.ClientName;
            }
        }
    }
}
