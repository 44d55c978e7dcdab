/*
 * Backs a dialog for entering payments against several service provider bills, kept as rows of an
 * in-memory DataTable. Operate takes an operation name from the view. "Init" either prepares a
 * blank Payment dictionary or reloads pay items. "Chose" adds bills picked in a BillSelectWindow,
 * "Calculate" sums PAYMENT_AMOUNT into TatalAmount, and "Delete" removes ticked rows. Query
 * replaces the whole table with stored pay items for the payment whose Id is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Data;
using TMS.Client.Views.WIN;
using TMS.Client.Utils;
using System.Windows;

namespace TMS.Client.ViewModels.FM {
  class ServiceProviderBillAddPaymentWindowViewModel : NotificationObject {
    private DataTable _dataTable;
    /// <summary>
    /// Starts at 0.0 and changes only when the "Calculate" operation resums it.
    /// </summary>
    private Double? _tatalAmount = 0.0;

    private Dictionary<string, object> _data = new Dictionary<string, object>();

    bool _isLoading = false;



    DataRowView _row;

    Visibility _menuVisible;
    int? _id;
    int? _serviceProviderId;
    /// <summary>
    /// Stays null until "Init" runs with no ServiceProviderId set.
    /// </summary>
    private Dictionary<string, object> _payment;

    public DataTable DataTable {
      get {
        return _dataTable;
      }

      set {
        _dataTable = value;
        RaisePropertyChanged("DataTable");
      }
    }

    public Double? TatalAmount {
      get {
        return _tatalAmount;
      }

      set {
        _tatalAmount = value;
        RaisePropertyChanged("TatalAmount");
      }
    }

    public Dictionary<string, object> Data {
      get {
        return _data;
      }

      set {
        _data = value;
        RaisePropertyChanged("Data");
      }
    }

    public DataRowView Row {
      get {
        return _row;
      }

      set {
        _row = value;
        RaisePropertyChanged("Row");
      }
    }

    public bool IsLoading {
      get {
        return _isLoading;
      }

      set {
        _isLoading = value;
        RaisePropertyChanged("IsLoading");
      }
    }



    public Visibility MenuVisible {
      get {
        return _menuVisible;
      }

      set {
        _menuVisible = value;
        RaisePropertyChanged("MenuVisible");
      }
    }



    public int? Id {
      get {
        return _id;
      }

      set {
        _id = value;
        RaisePropertyChanged("Id");
      }
    }

    public int? ServiceProviderId {
      get {
        return _serviceProviderId;
      }

      set {
        _serviceProviderId = value;
        RaisePropertyChanged("ServiceProviderId");
      }
    }

    public Dictionary<string, object> Payment {
      get {
        return _payment;
      }

      set {
        _payment = value;
        RaisePropertyChanged("Payment");
      }
    }


    public DelegateCommand<string> OperateCommand { get; set; }

    public DelegateCommand QueryCommand { get; set; }
    public DelegateCommand SumCommand { get; set; }
    public Action<Window> SaveCommand { get; set; }

    public Action<Window> CloseCommand { get; set; }
    public DelegateCommand SelectionChangedCommand { get; set; }

    /// <summary>
    /// The columns match those that "Chose" fills and that "Calculate" and "Delete" read. Rows get
    /// an ID only when the table comes from Query.
    /// </summary>
    public ServiceProviderBillAddPaymentWindowViewModel() {
      DataTable = new DataTable();
      DataTable.Columns.Add("ID", typeof(Int32));
      DataTable.Columns.Add("BILL_NUM", typeof(String));
      DataTable.Columns.Add("AMOUNT", typeof(Decimal));
      DataTable.Columns.Add("TOPAY", typeof(Decimal));
      DataTable.Columns.Add("PAYMENT_AMOUNT", typeof(Decimal));
      DataTable.Columns.Add("MEMO", typeof(String));
      DataTable.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);

      SumCommand = new DelegateCommand(this.Sum);

      SaveCommand = Save;
      CloseCommand = Close;

      QueryCommand = new DelegateCommand(Query);
      OperateCommand = new DelegateCommand<string>(Operate);
      SelectionChangedCommand = new DelegateCommand(this.SelectionChanged);
    }

    void SelectionChanged() {
    }

    void Sum() {
    }


    /// <summary>
    /// The checks are separate ifs compared case-sensitively, so an unknown name does nothing. A
    /// null name throws NullReferenceException at the first Equals.
    /// </summary>
    void Operate(string aOper) {
      if (aOper.Equals("Init")) {
     
        // With no provider chosen, a new Payment dictionary is built with defaults, and the
        // payment date is the current time. Otherwise the existing pay items are loaded.
        if (ServiceProviderId == null) {

          Payment = new Dictionary<string, object>();

          Payment.Add("PayMethod", null);
          Payment.Add("PaymentDate", DateTime.Now);
          Payment.Add("PaymentAccountName", "");
          Payment.Add("Payer", "");
          Payment.Add("PaymentNumber", "");

          Payment.Add("Memo", "TEST");
        } else {
          Query();
        }
      }

      if (aOper.Equals("Chose")) {
        if (ServiceProviderId == null) {
          MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Supply"));

          return;
        }
        BillSelectWindow win = new BillSelectWindow();
        (win.DataContext as BillSelectWindowViewModel).ServiceProviderId = ServiceProviderId;

        // Comparing with true turns the dialog's nullable result into a bool, so both a cancel
        // (false) and a null count as no selection.
        var result = (true == win.ShowDialog());

        if (result) {
          var rows = (win.DataContext as BillSelectWindowViewModel).DataRows;
          foreach (DataRow dr in rows) {
            // Copies bill number, amount, amount to pay and memo. ID and PAYMENT_AMOUNT stay unset
            // on added rows, and choosing the same bill twice adds it twice.
            DataRow row = DataTable.NewRow();
            row["BILL_NUM"] = dr["BILL_NUM"];
            row["AMOUNT"] = dr["AMOUNT"];
            row["TOPAY"] = dr["TOPAY"];
            row["MEMO"] = dr["MEMO"];
            DataTable.Rows.Add(row);
          }
        }
      }
      if (aOper.Equals("Calculate")) {
        // Resets first so repeated runs don't add up. For example, rows of 10 and 5.5 give 15.5.
        // If Converter yields null for a row, the lifted addition makes the total null from then
        // on.
        TatalAmount = 0.0;

        foreach (DataRow dr in DataTable.Rows) {
          TatalAmount = TatalAmount + Converter.Convert<Double?>(dr["PAYMENT_AMOUNT"]);
        }
      }

      if (aOper.Equals("Delete")) {
        // Rows are gathered first and removed in a second loop, because removing from Rows during
        // a foreach over it throws InvalidOperationException.
        List<DataRow> drr = new List<DataRow>();
        foreach (DataRow dr in DataTable.Rows) {
          // A true bool prints as "True". An unset DBNull value prints as "", so only rows ticked
          // true are removed.
          if (dr["IsSelected"].ToString().Equals("True")) {
            drr.Add(dr);
          }
        }

        foreach (DataRow dr in drr) {
          DataTable.Rows.Remove(dr);
        }
      }


    }

    void Query() {
      // Assigning a new table drops every row added through "Chose" and any edits not saved. The
      // row set is keyed on Id, not ServiceProviderId.
      DataTable = DataRequest.Query(string.Format(
          @"SELECT t.id ,t.BILL_NUM,t.AMOUNT,
        (t.AMOUNT-t.PAYMENT_AMOUNT) ToPay,t.PAYMENT_AMOUNT,t.memo
        FROM T_SERVICE_PROVIDER_PAY_ITEM t
        where  PAYMENT_ID = {0}", Id), DataColumnUtils.IsSelectedDefaultFalse, true);
    }

    void Close(Window win) {
    }

    void Save(Window win) {
    }
  }
}
