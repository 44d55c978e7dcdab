/*
 * Searches chargeback records from t_withhold joined to t_client. Query builds a filter from
 * whichever of ClientName, BillNumber, BeginDate and EndDate are set. It runs the SQL on a
 * BackgroundWorker through DataRequest.Query and publishes the resulting table in DataList. Client
 * opens a modal client picker and copies the chosen id and name into ClientId and ClientName, so a
 * later Query filters on that name. IsLoading is set while a query runs and cleared when the
 * worker completes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using TMS.Client.Model;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    class ChargebackViewModel : NotificationObject
    {
        private bool _isLoading = false;
        private int? _clientId;
        private string _clientName;
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private DataTable _dataList;
        private string _billNumber;

        // 查询
        public DelegateCommand QueryCommand { get; private set; }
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

        // 查询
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
        public string BillNumber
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


        #endregion

        // 结构函数
        public ChargebackViewModel()
        {
            // 初始化命令
            QueryCommand = new DelegateCommand(Query);
            // Both commands take no command parameter and run their handler on the thread that
            // executes them.
            ClientCommand = new DelegateCommand(Client);
        }


        /// <summary>
        /// 查询方法
        /// </summary>
        public void Query()
        {
            try
            {
                // Values are appended in the same order as their ? placeholders are added to
                // queryStr, because the placeholders bind by position. For example, with
                // ClientName and BillNumber both set, the list is [name, bill] and queryStr is "
                // and c.name = ? and t.bill_num = ?".
                List<object> sqlParameters = new List<object>();
                string queryStr = "";

                // Blank or whitespace-only text filters are left out. With nothing set, queryStr
                // stays empty and the query returns every row up to the row cap.
                if (!string.IsNullOrWhiteSpace(ClientName))
                {
                    sqlParameters.Add(ClientName);
                    queryStr += " and c.name = ?";
                }

                if (!string.IsNullOrWhiteSpace(BillNumber))
                {
                    sqlParameters.Add(BillNumber);
                    queryStr += " and t.bill_num = ?";
                }

                if (BeginDate != null)
                {
                    // Formats the date for to_date's 'yyyy-MM-dd' mask, independent of the
                    // current culture's date format.
                    string beginTime = BeginDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    sqlParameters.Add(beginTime);
                    // trunc drops the time part of create_date, so the comparison is by calendar
                    // day and a record created late on the begin day still matches.
                    queryStr += " and trunc(t.create_date)>=to_date(?,'yyyy-MM-dd')";
                }
                if (EndDate != null)
                {
                    string endTime = EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    sqlParameters.Add(endTime);
                    // Because of trunc the end day is inclusive: a record created at any time on
                    // that day passes.
                    queryStr += " and trunc(t.create_date)<=to_date(?,'yyyy-MM-dd')";
                }
                // The inner query sorts newest first and the outer rownum filter then keeps at
                // most 5000 rows. Oracle assigns rownum before ORDER BY at the same query level,
                // so the nesting is what makes the cap keep the newest rows. The 1=1 lets every
                // filter fragment begin with " and".
                string sqlQuery = string.Format(@" select * from
                                            (
                                            select 
                                             c.name,
                                             t.bill_num, 
                                             t.amount, 
                                             t.create_user,
                                             t.create_date,
                                             t.modify_user, 
                                             t.modify_date,
                                             t.memo
                                              from t_withhold t
                                              left join t_client c
                                                on t.client_id = c.id
                                              where 1=1 {0} order by t.create_date desc) where rownum <= 5000 
                                            ", queryStr);

                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        try
                        {
                            IsLoading = true;
                            // The positional values are passed as an array in the order built
                            // above. If this call throws, the message is shown and e.Result stays
                            // null.
                            DataTable dataTable = DataRequest.Query(sqlQuery, sqlParameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                    {
                        // RunWorkerCompleted is raised on the thread that started the worker when
                        // it has a synchronization context, such as the WPF dispatcher. When
                        // DoWork caught an exception, e.Result is null and DataList becomes null.
                        DataList = (DataTable)e.Result; 
                        IsLoading = false;
                    };
                    // Empties the current grid before the new search starts; the ?. skips this on
                    // the first query, while DataList is still null.
                    DataList?.Clear();
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Client()
        {
            var r = new ClientSelectWindow();
            // ShowDialog blocks until the picker closes. Only a true result copies the chosen id
            // and name, so cancelling keeps the previous selection.
            bool? ok = r.ShowDialog();
            if (ok == true)
            {
                this.ClientId = r.ClientId;
                this.ClientName = r.ClientName;
            }
        }
    }
}
