/*
 * Holds a plain record for merged waybill totals and the view model for a modal dialog that edits
 * one bill's memo. The dialog's Save posts the bill id and the trimmed memo to the client bill
 * update endpoint and closes with DialogResult true only when the server reports success; Cancel
 * closes with false.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// Shape of one merged row: a waybill number with nullable piece count, weight, volume and
    /// money, plus a memo.
    /// </summary>
    public class ServiceProviderBillMergedData
    {
        public string WAYBILLNUM { get; set; }
        public decimal? NUMBEROFPIECES { get; set; }
        public decimal? WEIGHT { get; set; }
        public decimal? VOLUME { get; set; }
        public decimal? MONEY { get; set; }
        public string MEMO { get; set; }
    }

    /// <summary>
    /// 修改备注信息
    /// </summary>
    internal class UpdateMemoViewModel : NotificationObject
    {
        //备注信息
        private string _memo;
        /// <summary>
        /// Set by the code that opens the dialog; Save sends it unchanged as the BillId of the
        /// update request.
        /// </summary>
        private string _billId;
        public DelegateCommand<System.Windows.Window> SaveCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CancelCommand { get; private set; }

        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }
        public string BillId
        {
            get { return _billId; }
            set
            {
                _billId = value;
                RaisePropertyChanged("BillId");
            }
        }


        public UpdateMemoViewModel()
        {
            // Both commands take the hosting window as their parameter so they can close it
            // through DialogResult.
            SaveCommand = new DelegateCommand<System.Windows.Window>(Save);
            CancelCommand = new DelegateCommand<System.Windows.Window>(Cancel);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(System.Windows.Window win)
        {
            // A null Memo sends nothing and leaves the dialog open, but an empty or all-space memo
            // is still posted as an empty string after Trim.
            if (Memo != null)
            {
                var param = new
                {
                    BillId = BillId,
                    Memo = Memo.Trim(),
                };
                var postJson = JsonConvert.SerializeObject(param);
                // The timeout 300 * 1000 is 300000, the same five-minute wait used by the other
                // posts in this module.
                var result = DataRequest.Post<object>("/fm/clientBill/update", postJson, 300 * 1000);
                if (result.Status == "success")
                {
                    Language.Get("Lang.SaveSuccess");
                    // Setting DialogResult on a window opened with ShowDialog closes it and hands
                    // true back to the caller; on failure the window stays open.
                    win.DialogResult = true;
                }
                else
                {
                    Language.Get("Lang.UpdateFailed");
                }
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel(System.Windows.Window win)
        {
            win.DialogResult = false;
        }
    }
}
