/*
 * Backs a dialog where the user fills in bill header fields and a grid of service provider lines,
 * typed by hand or imported from Excel. The grid table does not exist until QueryCommand runs
 * initDataTable, so that command must run before Import, AddLine or DeleteLine touch DataTable.
 * Choosing a currency through CurrencyCommand looks up its exchange rate. Save only checks that a
 * currency is chosen and then closes the dialog with a true result, leaving the entered values on
 * the view model.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    class ServiceProviderBillingDetailsViewModel : NotificationObject
    {
        /// <summary>
        /// This is held as text rather than as a Visibility value and starts as "Collapsed".
        /// </summary>
        private string _isShowC = "Collapsed";

        private string _billNum;
        private int? _serviceProviderId;
        private int? _matchingMethod;
        private string _currency;
        private decimal? _exchangeRate;
        private DateTime? _createDate;
        private int? _billingStatus;
        private string _memo;
        private DataTable _dataTable;
        private DataRowView _row;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }

        public DelegateCommand ImportCommand { get; private set; }

        public DelegateCommand DownloadTemplateCommand { get; private set; }

        public DelegateCommand CurrencyCommand { get; private set; }



        public string BillNum
        {
            get { return _billNum; }
            set { _billNum = value; RaisePropertyChanged("BillNum"); }
        }
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value;RaisePropertyChanged("ServiceProviderId"); }
        }
        
        public int? MatchingMethod
        {
            get { return _matchingMethod; }
            set { _matchingMethod = value; RaisePropertyChanged("MatchingMethod"); }
        }
        public string Currency
        {
            get { return _currency; }
            set { _currency = value; RaisePropertyChanged("Currency"); }
        }
        public decimal? ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value; RaisePropertyChanged("ExchangeRate"); }
        }
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; RaisePropertyChanged("CreateDate"); }
        }

        public int? BillingStatus
        {
            get { return _billingStatus; }
            set { _billingStatus = value; RaisePropertyChanged("BillingStatus"); }
        }
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }

        public string IsShowC { get { return _isShowC; } set { _isShowC = value; RaisePropertyChanged("IsShowC"); } }

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value;RaisePropertyChanged("DataTable"); }
        }

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        public ServiceProviderBillingDetailsViewModel()
        {
            IsShowC = "Collapsed";
            SaveCommand = new DelegateCommand<Window>(Add);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            CurrencyCommand = new DelegateCommand(SelectedCurrency);
            QueryCommand = new DelegateCommand(initDataTable);
          
        }
        /// <summary>
        /// Each call creates a fresh table, so running the command again discards every line
        /// already in the grid. Import writes to these upper-case column names; MEMO is not filled
        /// by Import.
        /// </summary>
        private void initDataTable()
        {
            DataTable = new DataTable();
            DataTable.Columns.Add("IsSelected", typeof(bool));
            DataTable.Columns.Add("SERVICEPROVIDER_NUMBER", typeof(string));
            DataTable.Columns.Add("SERVICEPROVIDER_WEIGHT", typeof(decimal));
            DataTable.Columns.Add("SERVICEPROVIDER_COST", typeof(decimal));
            DataTable.Columns.Add("SERVICEPROVIDER_MEMO", typeof(string));
            DataTable.Columns.Add("MEMO", typeof(string));
        }
        public void Add(Window win)
        {
            // A missing currency blocks closing. No other field, including the grid, is checked
            // here.
            if (string.IsNullOrEmpty(Currency))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Currency"));
                return;
            }
            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // code that opened it.
            win.DialogResult = true;
        }
        public void Import()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                // The keys are localized header texts, and the values are the camel-case names the
                // loop reads from dt1. These differ from the upper-case grid columns.
                Dictionary<string, string> dictSource = new Dictionary<string, string>();
           
                dictSource.Add(Language.Get("Lang.ServiceProviderNumber"), "serviceProviderNumber");
                dictSource.Add(Language.Get("Lang.ServiceProviderWeight"), "serviceProviderWeight");
                dictSource.Add(Language.Get("Lang.CostOfServiceProviders"), "costOfServiceProviders");
                dictSource.Add(Language.Get("Lang.ServiceProviderMemo"), "serviceProviderMemo");
      
                DataTable dt1 = ExcelHelper.ExcelToTable(openFileDialog.FileName, dictSource);
                try
                {
                    // Import appends to the current rows instead of clearing them, so importing
                    // the same workbook twice gives every line twice.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        DataRow dr = dt1.Rows[i];
                        DataRow dataRow = this.DataTable.NewRow();
                        dataRow["IsSelected"] = false;
                        
                        dataRow["SERVICEPROVIDER_NUMBER"] =  Converter.Convert<string>(dr["serviceProviderNumber"]);
                        var weight = Converter.Convert<decimal?>(dr["serviceProviderWeight"]);
                        var cost = Converter.Convert<decimal?>(dr["costOfServiceProviders"]);
                        // A DataRow rejects a plain null for a decimal column, so a null from the
                        // converter is stored as DBNull. For example, a blank weight becomes
                        // DBNull, while a cost of 12.50 is stored as 12.50m.
                        dataRow["SERVICEPROVIDER_WEIGHT"] = (object)weight ?? DBNull.Value;
                        dataRow["SERVICEPROVIDER_COST"] = (object)cost ?? DBNull.Value;
                        dataRow["SERVICEPROVIDER_MEMO"] = Converter.Convert<string>(dr["serviceProviderMemo"]);

                        this.DataTable.Rows.Add(dataRow);
                    }
                }
                catch (Exception ex)
                {
                    // If a row fails part way through, the rows copied before it stay in the grid.
                    MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                }
            }
        }

        public void DownloadTemplate()
        {
            String fileName = $"{Language.Get("Lang.ServiceProviderBillTemplate")}";
            // The template is found by its localized name in the process's current directory.
            String path = System.IO.Directory.GetCurrentDirectory() + $"\\{Language.Get("Lang.ServiceProviderBillTemplate")}";
            ExportUtils.DownloadTemplate(fileName, path);
        }

        public void AddLine()
        {
            DataRow dr = this.DataTable.NewRow();
            dr["IsSelected"] = "False";
            this.DataTable.Rows.Add(dr);
            // Assigning a copy made from the default view raises the property change, so the grid
            // rebinds and shows the new row.
            this.DataTable = this.DataTable.DefaultView.ToTable();
        }
        //删除行
        public void DeleteLine()
        {
            // Ticked rows are collected before removal because changing Rows while enumerating it
            // throws. Only rows whose IsSelected prints as True are removed.
            List<DataRow> deleteList = new List<DataRow>();
            foreach (DataRow dr in this.DataTable.Rows)
            {
                if (dr["IsSelected"].ToString().Equals("True"))
                {
                    deleteList.Add(dr);
                }
            }

            foreach (DataRow row in deleteList)
            {
                this.DataTable.Rows.Remove(row);
            }
            // Rebuilding the table after removal publishes a new instance, which the bound grid
            // picks up.
            this.DataTable = this.DataTable.DefaultView.ToTable();
        }
        /// <summary>
        /// This runs on the calling thread. With no currency set it does nothing, and when no
        /// t_currency row matches the name, ExchangeRate keeps its previous value.
        /// </summary>
        private void SelectedCurrency()
        {
            if (!string.IsNullOrEmpty(Currency))
            {
                String sql = @"select c.exchange_rate from t_currency c where c.name=?";
                DataTable result = DataRequest.Query(sql, new Object[] { _currency }, DataColumnUtils.IsSelectedDefaultFalse, true);
                if (result != null && result.Rows.Count > 0)
                {
                    // If several rows share the name, only the first row's rate is used.
                    this.ExchangeRate = Converter.Convert<decimal?>(result.Rows[0]["EXCHANGE_RATE"]);
                }
            }
        }
    }
}
