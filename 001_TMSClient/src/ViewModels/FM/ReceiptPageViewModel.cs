/*
 * Drives the receipt list page. Query builds an Oracle WHERE clause from the filter properties,
 * runs it on a BackgroundWorker and publishes the result as DataTable, with IsLoading set during
 * the fetch. Add and Update open the receipt editor dialog and set its view model's Id: null for a
 * new receipt, or the selected row's ID for an edit. Either one reruns Query only when the dialog
 * returns true. Client fills the client filter from the picker dialog, and the constructor runs
 * Query once, so the page opens with the newest receipts.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.FM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    public class ReceiptPageViewModel : NotificationObject
    {
        private DataTable _dataTable;
        private int? _clientId;
        private String _clientName;
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private String _docNum;
        private String _refNum;
        private String _invoiceNum;
        private string _managerName;
        /// <summary>
        /// Selected receipt row; Update reads its ID column.
        /// </summary>
        private DataRowView _row;
        /// <summary>
        /// True while the background query is running.
        /// </summary>
        private bool _isLoading = false;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }

        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }


        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }

        public String ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged("ClientName");
            }
        }

        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                this.RaisePropertyChanged("BeginDate");
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                this.RaisePropertyChanged("EndDate");
            }
        }

        public String DocNum
        {
            get { return _docNum; }
            set
            {
                _docNum = value;
                this.RaisePropertyChanged("DocNum");
            }
        }

        public String RefNum
        {
            get { return _refNum; }
            set
            {
                _refNum = value;
                this.RaisePropertyChanged("RefNum");
            }
        }

        public String InvoiceNum
        {
            get { return _invoiceNum; }
            set
            {
                _invoiceNum = value;
                this.RaisePropertyChanged("InvoiceNum");
            }
        }

        public String ManagerName
        {
            get { return _managerName; }
            set
            {
                _managerName = value;
                this.RaisePropertyChanged("ManagerName");
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }


        public ReceiptPageViewModel()
        {
            AddCommand = new DelegateCommand(Add);
            QueryCommand = new DelegateCommand(Query);
            ClientCommand = new DelegateCommand(Client);
            UpdateCommand = new DelegateCommand(Update);
            Query();
        }

        /// <summary>
        /// Filter text goes straight into the SQL with single quotes doubled, as SQL string
        /// literals require, so ab'c becomes ab''c. Each active filter appends its own AND clause.
        /// </summary>
        public void Query()
        {
            string sql = "";
            try
            {

                if (!string.IsNullOrEmpty(ClientName))
                {
                    // ClientName matches either the client name or the manager name as a
                    // substring; the ClientId set by the picker is not used in the filter.
                    sql += $"AND (C.NAME LIKE '%{ClientName.Replace("'", "''")}%' OR C.MANAGER_NAME LIKE '%{ClientName.Replace("'", "''")}%')";
                }
                if (BeginDate != null)
                {
                    // The truncated day of CREATE_DATE is compared with BeginDate including its
                    // time of day. So a begin value with a time after midnight excludes records
                    // from that same day.
                    sql += $"AND trunc(T.CREATE_DATE) >= to_date('{BeginDate.Value.ToString("yyyy-MM-dd HH:mm:ss")}','YYYY-MM-DD HH24:MI:SS') ";
                }
                if (EndDate != null)
                {
                    // The end bound is midnight after the end day: the date part of EndDate plus
                    // one day, compared with <. Every record on the end day passes whatever time
                    // EndDate holds; for example, an EndDate on day D at 15:00 gives midnight of
                    // D+1.
                    var endDate = EndDate.ToString();
                    var inputDate = DateTime.Parse(endDate);
                    inputDate = inputDate.Date.AddDays(1);
                    string formattedDate = inputDate.ToString("yyyy-MM-dd HH:mm:ss");
                    sql += $"AND trunc(T.CREATE_DATE) < to_date('{formattedDate}','YYYY-MM-DD HH24:MI:SS') ";
                }
                if (!string.IsNullOrEmpty(DocNum))
                {
                    sql += $"AND T.DOC_NUM like '%{DocNum.Replace("'", "''")}%'";
                }
                if (!string.IsNullOrEmpty(RefNum))
                {
                    sql += $"AND T.REF_NUM like '%{RefNum.Replace("'", "''")}%'";
                }
                if (!string.IsNullOrEmpty(InvoiceNum))
                {
                    sql += $"AND T.INVOICE_NUM like '%{InvoiceNum.Replace("'", "''")}%'";
                }
                // Unlike the other text filters, ManagerName needs an exact match.
                if (!string.IsNullOrEmpty(ManagerName))
                {
                    sql += $"AND  C.MANAGER_NAME = '{ManagerName.Replace("'", "''")}'";
                }
                // The ordering sits inside the subquery, so the outer ROWNUM<=100 keeps the 100
                // receipts with the highest ID. ROWNUM at the same level would be assigned before
                // sorting.
                sql += " ORDER BY T.ID DESC";

                string query = $@"
                                SELECT * FROM (
                                SELECT
	                                T.ID,
	                                C.NAME AS CLIENT_NAME,
	                                T.AMOUNT,
	                                T.ORIGINAL_AMOUNT,
	                                T.CURRENCY,
                                    T.INVOICE_NUM,
	                                T.DOC_NUM,
	                                T.REF_NUM,
	                                T.ACCOUNT,
	                                T.DESCRIPTION,
	                                T.CREATE_USER,
                                    TO_CHAR(T.CREATE_DATE,'yyyy-MM-dd hh24:mi') AS CREATE_DATE,
	                                T.MODIFY_USER,
	                                T.MODIFY_DATE,

	                                T.MEMO,
	                                T.IMAGE_ID
                                FROM
	                                T_RECEIPT T
                                    LEFT JOIN T_CLIENT C
                                    ON  C.ID =  T .CLIENT_ID
                                    WHERE 1=1 {sql}
                                ) WHERE ROWNUM<=100
                                    ";
                if (!string.IsNullOrEmpty(query))
                {
                    // The fetch runs off the UI thread; DoWork hands the table back through
                    // e.Result, and RunWorkerCompleted assigns it.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            // Cleared through the dispatcher because DoWork runs on a worker
                            // thread while the table is bound to the UI.
                            Application.Current.Dispatcher.Invoke(() => DataTable?.Clear());

                            IsLoading = true;
                            DataTable dataTable = DataRequest.Query(query, DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            // After a caught error e.Result stays null, so the completion handler
                            // sets DataTable to null.
                            MessageBox.Show(ex.Message);
                        }

                    };
                    backgroundWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Client()
        {
            ClientSelectWindow win = new ClientSelectWindow();
            if (win.ShowDialog() == true)
            {
                this.ClientId = win.ClientId;
                this.ClientName = win.ClientName;
            }
        }

        public void Add()
        {
            try
            {
                // Id is set to null after the window is created; the editor's setter loads nothing
                // for null, so the dialog opens blank.
                ReceiptEditingWindow win = new ReceiptEditingWindow();
                (win.DataContext as ReceiptEditingViewModel).Id = null;
                // Refreshes the list only when the editor saved and set DialogResult to true.
                if (win.ShowDialog() == true)
                {
                    this.Query();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                // ID goes through an int conversion and is widened to long. Setting a positive Id
                // on the editor makes its setter load that receipt before the dialog shows.
                id = Converter.Convert<int?>(Row["ID"]);
                ReceiptEditingWindow win = new ReceiptEditingWindow();
                (win.DataContext as ReceiptEditingViewModel).Id = id == null ? (long?)null : (long?)Converter.Convert<int>(id);
                if (win.ShowDialog() == true)
                {
                    this.Query();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
    }
}
