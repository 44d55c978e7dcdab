/*
 * Adds or edits one service provider transaction in a dialog. When Type is "Update", Loaded
 * fetches the stored transaction and fills in the amount, transfer date, reference number, both
 * accounts and the memo. Save requires an amount and a transfer date. It builds a dictionary of
 * the editable fields plus the provider id, adding the transaction id only for updates, and posts
 * it to the add or update endpoint chosen by Type. BeforeAmount and the two enable flags are never
 * sent.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.LC
{
    /// <summary>
    /// 服务商交易(预付款)新增/修改窗口: ServiceProviderPayDetailViewModel 设好 ServiceProviderId、Type("Add"/"Update")、
    /// BeforeAmount、IsEnabled1/IsEnabled2(修改时还有 ServiceProviderTransactionId)后打开, 保存成功 DialogResult 为 true
    /// </summary>
    class ServiceAddWindowViewModel : NotificationObject
    {
        private int? _serviceProviderId;
        /// <summary>
        /// Not nullable: if the caller never sets it, it stays 0.
        /// </summary>
        private int _serviceProviderTransactionId;
        private string _type;
        /// <summary>
        /// Not read anywhere in this class; Save leaves it out of the request.
        /// </summary>
        private double? _beforeAmount;
        private bool _isEnabled1;
        private bool _isEnabled2;
        /// <summary>
        /// Defaults to the moment the view model is created, so a new transaction starts dated now.
        /// For an update, Loaded replaces it with the stored date.
        /// </summary>
        private DateTime? _transferDate = DateTime.Now;
        private decimal? _amount;
        private string _referenceNo;
        private string _systemAccount;
        private string _otherAccount;
        private string _memo;

        /// <summary>
        /// Must run after the caller has set Type and ServiceProviderTransactionId, because Loaded
        /// reads both.
        /// </summary>
        public DelegateCommand LoadedCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// 服务商ID
        /// </summary>
        public int? ServiceProviderId { get { return _serviceProviderId; } set { _serviceProviderId = value; RaisePropertyChanged("ServiceProviderId"); } }
        /// <summary>
        /// 修改的交易ID
        /// </summary>
        public int ServiceProviderTransactionId { get { return _serviceProviderTransactionId; } set { _serviceProviderTransactionId = value; RaisePropertyChanged("ServiceProviderTransactionId"); } }
        /// <summary>
        /// Add: 新增  Update: 修改
        /// </summary>
        public string Type { get { return _type; } set { _type = value; RaisePropertyChanged("Type"); } }
        /// <summary>
        /// 交易前服务商余额
        /// </summary>
        public double? BeforeAmount { get { return _beforeAmount; } set { _beforeAmount = value; RaisePropertyChanged("BeforeAmount"); } }
        /// <summary>
        /// 交易金额、交易日期可编辑(修改时不可改)
        /// </summary>
        public bool IsEnabled1 { get { return _isEnabled1; } set { _isEnabled1 = value; RaisePropertyChanged("IsEnabled1"); } }
        /// <summary>
        /// 参考号、账户、备注可编辑
        /// </summary>
        public bool IsEnabled2 { get { return _isEnabled2; } set { _isEnabled2 = value; RaisePropertyChanged("IsEnabled2"); } }
        public DateTime? TransferDate { get { return _transferDate; } set { _transferDate = value; RaisePropertyChanged("TransferDate"); } }
        public decimal? Amount { get { return _amount; } set { _amount = value; RaisePropertyChanged("Amount"); } }
        public string ReferenceNo { get { return _referenceNo; } set { _referenceNo = value; RaisePropertyChanged("ReferenceNo"); } }
        public string SystemAccount { get { return _systemAccount; } set { _systemAccount = value; RaisePropertyChanged("SystemAccount"); } }
        public string OtherAccount { get { return _otherAccount; } set { _otherAccount = value; RaisePropertyChanged("OtherAccount"); } }
        public string Memo { get { return _memo; } set { _memo = value; RaisePropertyChanged("Memo"); } }

        public ServiceAddWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(Loaded);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        /// <summary>
        /// 修改时载入选中的交易
        /// </summary>
        public void Loaded()
        {
            // Any Type other than exactly "Update", null included, skips the load. All fields then
            // stay empty except TransferDate.
            if (Type != "Update")
            {
                return;
            }
            var data = DataRequest.QueryDictionary(@"SELECT T.AMOUNT, T.TRANSFER_DATE, T.REFERENCE_NO, T.SYSTEM_ACCOUNT, T.OTHER_ACCOUNT, T.MEMO
                                                       FROM T_SERVICE_PROVIDER_TRANSACTION T WHERE T.ID = ?", new object[] { ServiceProviderTransactionId }, false, true);
            // No matching row leaves the fields as they were.
            if (data != null)
            {
                Amount = Converter.Convert<decimal?>(data["AMOUNT"]);
                TransferDate = Converter.Convert<DateTime?>(data["TRANSFER_DATE"]);
                ReferenceNo = Converter.Convert<string>(data["REFERENCE_NO"]);
                SystemAccount = Converter.Convert<string>(data["SYSTEM_ACCOUNT"]);
                OtherAccount = Converter.Convert<string>(data["OTHER_ACCOUNT"]);
                Memo = Converter.Convert<string>(data["MEMO"]);
            }
        }

        /// <summary>
        /// 保存: 新增提交 /serviceProvider/transactionAdd, 修改提交 /serviceProvider/transactionUpdate
        /// </summary>
        public void Save(Window win)
        {
            // The validation sits inside the try, so its early returns skip the request without
            // reaching the catch.
            try
            {
                if (Amount == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.TransactionAmount"));
                    return;
                }
                if (TransferDate == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.TransactionDate"));
                    return;
                }
                // Built as a dictionary rather than an anonymous object so that "id" can be left
                // out entirely when adding.
                var para = new Dictionary<string, object>();
                if (Type == "Update")
                {
                    para.Add("id", ServiceProviderTransactionId);
                }
                // Null values, such as an empty reference number, are still added and serialized
                // as JSON null.
                para.Add("serviceProviderId", ServiceProviderId);
                para.Add("amount", Amount);
                para.Add("transferDate", TransferDate);
                para.Add("referenceNo", ReferenceNo);
                para.Add("systemAccount", SystemAccount);
                para.Add("otherAccount", OtherAccount);
                para.Add("memo", Memo);
                // Type decides both the id and the endpoint. Type "Add" posts to transactionAdd
                // without an id; Type "Update" posts to transactionUpdate with one.
                string url = Type == "Update" ? "/serviceProvider/transactionUpdate" : "/serviceProvider/transactionAdd";
                Result<int?> result = DataRequest.Post<int?>(url, JsonConvert.SerializeObject(para), 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // The message box must be dismissed before the dialog closes with a true
                    // result.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void CloseWindown(Window win)
        {
            // Closes without setting DialogResult, so the caller's ShowDialog returns false.
            win.Close();
        }
    }
}
