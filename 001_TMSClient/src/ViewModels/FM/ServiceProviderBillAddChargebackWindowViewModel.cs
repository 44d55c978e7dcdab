/*
 * Drives a dialog that records a deduction payment against one service provider's bill. Once
 * ServiceProviderId is set, reading it loads that provider's bills into BillNumberList. Picking a
 * bill through BillItem fills in BillNum and DeductionAmount. The two tab commands reset those
 * fields. Update asks for confirmation and runs its checks in a fixed order. It first checks for a
 * provider, then makes sure the bill number is not already on a payment row, then checks for a
 * date, and then for a bill or an amount. It then posts the entry as JSON and closes the dialog
 * only when the server reports success.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM {
  class ServiceProviderBillAddChargebackWindowViewModel : NotificationObject {

    #region DelegateCommand
    public DelegateCommand<Window> UpdateCommand { get; private set; }
    public DelegateCommand ClientDateCommand {
      get; private set;
    }
    public DelegateCommand<Window> CloseCommand {
      get; private set;
    }
    public DelegateCommand TabItemClickCommand {
      get; private set;
    }
    public DelegateCommand TabItemClick2Command {
      get; private set;
    }


    #endregion

    #region Properties
    private int? _serviceProviderId;
    /// <summary>
    /// Each read with a non-null value reruns the provider's bill query and replaces
    /// BillNumberList. So every binding refresh or read inside Update costs a database round trip.
    /// </summary>
    public int? ServiceProviderId {
      get {
        if (_serviceProviderId != null) {
          QueryBillNumListBySPId(_serviceProviderId);
        }
        return this._serviceProviderId;
      }
      set {
        _serviceProviderId = value;
        RaisePropertyChanged("ServiceProviderId");
      }
    }

    private DateTime? _paymentDate;
    public DateTime? PaymentDate {
      get {
        return this._paymentDate;
      }
      set {
        _paymentDate = value;
        RaisePropertyChanged("PaymentDate");
      }
    }

    private string _description;
    public string Description {
      get {
        return this._description;
      }
      set {
        _description = value;
        RaisePropertyChanged("Description");
      }
    }
    private List<SpBill> _billNumberList;
    public List<SpBill> BillNumberList {
      get {
        return this._billNumberList;
      }
      set {
        _billNumberList = value;
        RaisePropertyChanged("BillNumberList");
      }
    }

    private string _billNum;
    public string BillNum {
      get {
        return this._billNum;
      }
      set {
        _billNum = value;
        RaisePropertyChanged("BillNum");
      }
    }

    private SpBill _billItem;
    public SpBill BillItem {
      get {
        return this._billItem;
      }
      // Choosing a bill copies its amount and number into DeductionAmount and BillNum. Assigning
      // null leaves both as they were, which is why TabItemClick2 clears them on its own.
      set {
        _billItem = value;
        if (_billItem != null) {
          DeductionAmount = _billItem.BillAmount;
          BillNum = _billItem.BillNum;
        }
        RaisePropertyChanged("BillItem");
      }
    }
    
    private decimal? _deductionAmount;
    public decimal? DeductionAmount {
      get {
        return this._deductionAmount;
      }
      set {
        _deductionAmount = value;
        RaisePropertyChanged("DeductionAmount");
      }
    }

    private string _memo;
    public string Memo {
      get {
        return this._memo;
      }
      set {
        _memo = value;
        RaisePropertyChanged("Memo");
      }
    }
    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    public ServiceProviderBillAddChargebackWindowViewModel() {

      UpdateCommand = new DelegateCommand<Window>(Update);
      CloseCommand = new DelegateCommand<Window>(CloseWindown);
      ClientDateCommand = new DelegateCommand(this.ClientDate);
      TabItemClickCommand = new DelegateCommand(this.TabItemClick);
      TabItemClick2Command = new DelegateCommand(this.TabItemClick2);
    }

    public void CloseWindown(Window win) {
      win.Close();
    }

    /// <summary>
    /// Clears only the amount and keeps any chosen bill and bill number.
    /// </summary>
    void TabItemClick (){
      this.DeductionAmount = null;
    }
     /// <summary>
     /// DeductionAmount is cleared before BillItem. Setting BillItem to null copies nothing back,
     /// so all three fields end empty.
     /// </summary>
     void TabItemClick2() {
      this.DeductionAmount = null;
      this.BillItem = null;
      this.BillNum = "";
    }


    public void ClientDate() {
      this.PaymentDate = DateTime.Now;
    }

    /// <summary>
    /// Add a deduction for the service provider
    /// </summary>
    public void Update(Window win) {
      try {
        MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.Enum.PaymentType.Deduction"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
        if (messageBoxResult == MessageBoxResult.OK) {
          // Rejects both a missing provider and an id of 0.
          if (this.ServiceProviderId == null || this.ServiceProviderId == 0) {
            MessageBox.Show(Language.Get("Lang.ServiceProvider") + Language.Get("Lang.IsRequired"));
            return;
          }
          // A false result means a payment row already uses this bill number. An empty bill number
          // always passes.
          if (!QueryBillByBillNum(BillNum)) {
            MessageBox.Show(Language.Get("Lang.BillPaid"));
            return;
          }
          if (PaymentDate == null) {
            MessageBox.Show(Language.Get("Lang.PaymentDate") + Language.Get("Lang.IsRequired"));
            return;
          }
          // At least one is needed. A chosen bill whose BillAmount is null still passes this
          // check, with a null amount.
          if (BillItem == null && DeductionAmount == null) {
            MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.BillNumber") + Language.Get("Lang.Or") + Language.Get("Lang.DeductionAmount") + Language.Get("Lang.IsRequired"));
            return;
          }
          // A null amount is sent as 0. For example, a chosen bill with a null BillAmount posts
          // DeductionAmount 0.
          decimal? deductionAmount = new decimal();
          if (this.DeductionAmount == null) {
            deductionAmount = new decimal(); 
          } else {
            deductionAmount = this.DeductionAmount;
          }
          
          // BillNum goes out as "" rather than null. PaymentDate is a DateTime, which Json.NET
          // writes as an ISO 8601 string by default.
          var json = new {
            ServiceProviderId = ServiceProviderId,
            BillNum = String.IsNullOrEmpty(BillNum)? "" : BillNum,
            PaymentDate = PaymentDate,
            DeductionAmount = deductionAmount,
            Description = Description,
            Memo = Converter.Convert<string>(Memo)
          };

          var strJson = JsonConvert.SerializeObject(json);
          Result<int?> result = DataRequest.Post<int?>("/serviceProviderBill/payment/add", strJson, 60000, true);
          // Only the exact Status "success" counts. Any other status shows the server's Message
          // and leaves the dialog open for correction.
          if (result.Status == "success") {
            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
            // Setting DialogResult closes a window opened with ShowDialog and gives true back to
            // the caller.
            win.DialogResult = true;

          } else {
            MessageBox.Show(Language.Get("Lang.SaveFailed") + ": " + result.Message);
          }
        }

      } catch (Exception ex) {
        // Exceptions from the queries, the post or serialization end up here as a plain message
        // box, and nothing is saved.
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Returns true when the bill number is empty or no T_SERVICE_PROVIDER_PAYMENT row has it.
    /// Returns false when at least one row does, and also treats a null DataTable as "not found".
    /// </summary>
    bool QueryBillByBillNum(string billNum) {
      if (String.IsNullOrEmpty(billNum)) {
        return true;
      }
      // Doubling single quotes keeps a number such as O'1 inside the SQL string literal, giving
      // 'O''1'.
      var sql = string.Format("SELECT ID FROM T_SERVICE_PROVIDER_PAYMENT WHERE BILL_NUM = '{0}'", billNum.Replace("'", "''"));
      DataTable dt = DataRequest.Query(sql);
      if (dt == null || dt.Rows.Count == 0) {
        return true;
      }
      return false;
    }



    /// <summary>
    /// Builds a new list on each call and assigns it through the property, so the bound list of
    /// bills is replaced rather than appended to.
    /// </summary>
    public void QueryBillNumListBySPId(int? serviceProviderId) {
      if (serviceProviderId == null) {
        return;
      }
      var sql = string.Format("SELECT CB.BILL_NUM AS BILL_NUM,CB.ID,CB.AMOUNT AS BILL_AMOUNT FROM T_SERVICE_PROVIDER_BILL CB WHERE CB.SERVICE_PROVIDER_ID = {0}", serviceProviderId);
      DataTable dt = DataRequest.Query(sql);
      List<SpBill> drr = new List<SpBill>();
      for (int i = 0; i < dt.Rows.Count; i++) {
        var sp = new SpBill();
        sp.Id = Converter.Convert<int?>(dt.Rows[i]["ID"]);
        sp.BillNum = Converter.Convert<string>(dt.Rows[i]["BILL_NUM"]);
        sp.BillAmount = Converter.Convert<decimal?>(dt.Rows[i]["BILL_AMOUNT"]);
        drr.Add(sp);
      };
      BillNumberList = drr;
    }

    /// <summary>
    /// One selectable bill with its id, number and amount. The setters raise change notifications
    /// so bound controls follow edits.
    /// </summary>
    public class SpBill : Selectable {
      private int? _id;
      private decimal? _billAmount;
      private string _billNum;

      public int? Id {
        get {
          return this._id;
        }
        set {
          _id = value;
          RaisePropertyChanged("Id");
        }
      }

      public decimal? BillAmount {
        get {
          return this._billAmount;
        }
        set {
          _billAmount = value;
          RaisePropertyChanged("BillAmount");
        }
      }

      public string BillNum {
        get {
          return this._billNum;
        }
        set {
          _billNum = value;
          RaisePropertyChanged("BillNum");
        }
      }
    }
  }
}
