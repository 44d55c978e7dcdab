/*
 * Lets the user pick one or more bills of the service provider in ServiceProviderId. Loaded
 * queries that provider's bills on a BackgroundWorker and toggles IsLoading around the work. Both
 * the load command and the filter command run this same reload. OK collects the rows whose
 * IsSelected column is true into DataRows and closes the window with a true DialogResult, so the
 * opener can read DataRows afterwards. Cancel simply closes the window.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Utils;
using TMS.Client.Models;
using TMS.Client.Views.WIN;
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Newtonsoft.Json;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 账单选择窗口的视图模型
    /// </summary>
    public class BillSelectWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Read only when Loaded builds its query, so it has to be set before the window's load
        /// command runs.
        /// </summary>
        private int? _serviceProviderId;
        /// <summary>
        /// 服务商ID
        /// </summary>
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

        /// <summary>
        /// The bound bill table; each row carries the IsSelected column that OK checks, and it
        /// stays null until a load completes.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// 数据
        /// </summary>
        public DataTable Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        private string _keyWords;
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWords
        {
            get
            {
                return _keyWords;
            }
            set
            {
                _keyWords = value;
                RaisePropertyChanged("KeyWords");
            }
        }

        /// <summary>
        /// Set to true inside the worker and back to false in RunWorkerCompleted, which runs even
        /// when the query throws.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// 正在加载中
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Starts as an empty list so OK can add rows without a null check; the opener reads it
        /// after the dialog closes.
        /// </summary>
        private List<DataRow> _dataRows = new List<DataRow>();
        public List<DataRow> DataRows
        {
            get
            {
                return _dataRows;
            }

            set
            {
                _dataRows = value;
                RaisePropertyChanged("DataRows");
            }
        }

        /// <summary>
        /// 载入命令
        /// </summary>
        public DelegateCommand LoadedCommand { get; private set; }

        /// <summary>
        /// 过滤命令
        /// </summary>
        public DelegateCommand FilterCommand { get; private set; }

        /// <summary>
        /// 确定
        /// </summary>
        public DelegateCommand<BillSelectWindow> OKCommand { get; private set; }

        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand<BillSelectWindow> CancelCommand { get; private set; }

        /// <summary>
        /// 账单数据表模板
        /// </summary>
        private DataTable _template = null;
        /// <summary>
        /// 构造器
        /// </summary>
        public BillSelectWindowViewModel()
        {
            // FilterCommand calls the same Loaded method, so filtering reruns the whole provider
            // query.
            LoadedCommand = new DelegateCommand(Loaded);
            FilterCommand = new DelegateCommand(Loaded);
            OKCommand = new DelegateCommand<BillSelectWindow>(OK);
            CancelCommand = new DelegateCommand<BillSelectWindow>(Cancel);
            _template = new DataTable();

            // These template columns match the ones the bill query selects: ID, BILL_NUM, AMOUNT,
            // TOPAY, STATUS, CREATE_DATE and MEMO.
            _template.Columns.Add("ID", typeof(int));
            _template.Columns.Add("BILL_NUM", typeof(string));
            _template.Columns.Add("AMOUNT", typeof(decimal));
            _template.Columns.Add("TOPAY", typeof(decimal));
            _template.Columns.Add("STATUS", typeof(int));
            _template.Columns.Add("CREATE_DATE", typeof(DateTime));
            _template.Columns.Add("MEMO", typeof(string));

        }

        /// <summary>
        /// window初始化完毕载入事件
        /// </summary>
        public void Loaded()
        {
            // The database query runs off the UI thread; RunWorkerCompleted is raised back on the
            // thread that started the worker.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                try
                {
                    IsLoading = true;
                    var data = _template.Clone();
                    // TOPAY is the constant 100 for every row. Passing
                    // DataColumnUtils.IsSelectedDefaultFalse gives each row the IsSelected column
                    // that OK reads.
                    data = DataRequest.Query($@"select t.id, t.BILL_NUM,
                                        t.AMOUNT,
                                        100 ToPay,
                                        STATUS,
                                        CREATE_DATE,
                                        MEMO
                                         from t_service_provider_bill t where t.service_provider_id = {ServiceProviderId}", DataColumnUtils.IsSelectedDefaultFalse, true);
                    this.Data = data;
                }
                catch (Exception ex)
                {
                    // The exception is caught inside DoWork, so the worker still completes
                    // normally and IsLoading is reset.
                    System.Windows.MessageBox.Show(ex.Message);
                }
            };
            worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                IsLoading = false;
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="win"></param>
        public void OK(BillSelectWindow win)
        {
            // Data is null until a load has finished, and an OK click before that does nothing.
            if (this.Data == null)
            {
                return;
            }
            foreach (DataRow item in this.Data.Rows)
            {
                // Converting to bool? makes null or DBNull count as unchecked; only an explicit
                // true adds the row.
                if (Converter.Convert<Boolean?>(item["IsSelected"]) == true)
                {
                    this.DataRows.Add(item);
                }
            }
            // The dialog closes only when at least one row is checked; otherwise the user is asked
            // to select data and the window stays open.
            if (!this.DataRows.Count.Equals(0))
            {
                win.DialogResult = true;
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="win"></param>
        public void Cancel(System.Windows.Window win)
        {
            try
            {
                // A null window is ignored, and any exception raised while closing is shown as a
                // message.
                if (win != null)
                {
                    win.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
