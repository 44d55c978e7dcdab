/*
 * Adds one line item to the client bill in BillId. The line is either an ordinary waybill (type 1)
 * or a replenishment waybill with an amount and a memo (type 2). Both handlers check their
 * required fields, post to the same addBillItem endpoint with ClientId and BillId, and close the
 * window with a true DialogResult on success. On failure, the returned list of value and message
 * pairs is shown in a TextWindow, and the add window stays open.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;
using System.Windows;
using Newtonsoft.Json;
using System;
using System.Windows.Threading;
using System.Collections.Generic;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 添加账单明细视图模型
    /// </summary>
    class DetailedBillAddViewModel : NotificationObject
    {
        #region 命令
        /// <summary>
        /// 普通订单按钮
        /// </summary>
        public DelegateCommand<Window> OrdinaryOrderCommand { get; private set; }
        /// <summary>
        /// 补款订单按钮
        /// </summary>
        public DelegateCommand<Window> ReplenishmentOrderCommand { get; set; }

        #endregion

        #region 属性
        /// <summary>
        /// 账单id
        /// </summary>
        private long? _billId;
        /// <summary>
        /// 客户id
        /// </summary>
        private int? _clientId;
        /// <summary>
        /// 普通订单号
        /// </summary>
        private string _waybillNumberOrdinary;
        /// <summary>
        /// 补款订单号
        /// </summary>
        private string _waybillNumberReplenishment;
        /// <summary>
        /// 金额
        /// </summary>
        private decimal? _money;
        /// <summary>
        /// 摘要
        /// </summary>
        private string _description;
        /// <summary>
        /// 账单id
        /// </summary>
        public long? BillId
        {
            // Nothing in this class assigns it; it is read only when either request is built and
            // goes out as billId.
            get
            {
                return _billId;
            }
            set
            {
                _billId = value;
                RaisePropertyChanged("BillId");
            }
        }
        /// <summary>
        /// 客户id
        /// </summary>
        public int? ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }
        /// <summary>
        /// 普通订单号
        /// </summary>
        public string WaybillNumberOrdinary
        {
            get
            {
                return _waybillNumberOrdinary;
            }
            set
            {
                _waybillNumberOrdinary = value;
                RaisePropertyChanged("WaybillNumberOrdinary");
            }
        }

        /// <summary>
        /// 补款订单号
        /// </summary>
        public string WaybillNumberReplenishment
        {
            get
            {
                return _waybillNumberReplenishment;
            }
            set
            {
                _waybillNumberReplenishment = value;
                RaisePropertyChanged("WaybillNumberReplenishment");
            }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Money
        {
            get
            {
                return _money;
            }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        #endregion

        /// <summary>
        /// Both commands receive the hosting Window so that a successful add can end the dialog.
        /// </summary>
        public DetailedBillAddViewModel()
        {
            OrdinaryOrderCommand = new DelegateCommand<Window>(OrdinaryOrder);
            ReplenishmentOrderCommand = new DelegateCommand<Window>(ReplenishmentOrder);
        }

        /// <summary>
        /// 普通按钮
        /// </summary>
        /// <param name="win"></param>
        public void OrdinaryOrder(Window win)
        {
            try
            {
                // type 1 tells the shared endpoint that this is an ordinary order; Json.NET turns
                // the anonymous object's property names directly into the JSON keys.
                var paramModel = new
                {
                    clientId = ClientId,
                    billId = BillId,
                    waybillNum = WaybillNumberOrdinary,
                    type = 1
                };
                // Only the waybill number is required here; a null ClientId or BillId is still
                // sent, as JSON null.
                if (string.IsNullOrEmpty(paramModel.waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                    return;
                }
                string param = JsonConvert.SerializeObject(paramModel);
                // The result data is a list of ReturnData, which the failure branch below reads as
                // per-item errors.
                var result = DataRequest.Post<List<ReturnData>>("/fm/clientBill/addBillItem", param, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    // Setting DialogResult closes the modal window and tells the opener that a
                    // line was added.
                    win.DialogResult = true;
                }
                else
                {
                    // Each error becomes one line in the form Value:Message; for example, Value
                    // "W1" with Message "not found" gives "W1:not found" followed by CRLF.
                    var message = "";
                    foreach (var item in result.Data)
                    {
                        message = message + item.Value + ":" + item.Message + "\r\n";
                    }
                    // The errors appear in a modal text window while the add window stays open, so
                    // the user can correct the input and retry.
                    TextWindow txtWin = new TextWindow();
                    txtWin.Text = Language.Get("Lang.AddFailed") + "\r\n" + message;
                    txtWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the request itself, is reported with the
                // localized add-failed prefix.
                MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + ex.Message);
            }
        }

        /// <summary>
        /// 补款按钮
        /// </summary>
        /// <param name="win"></param>
        public void ReplenishmentOrder(Window win)
        {
            try
            {
                // type 2 marks a replenishment; unlike the ordinary order, it also sends the
                // amount and the memo.
                var paramModel = new
                {
                    clientId = ClientId,
                    billId = BillId,
                    waybillNum = WaybillNumberReplenishment,
                    amount = Money,
                    memo = Description,
                    type = 2
                };
                // The waybill number is checked before the amount, so a form missing both reports
                // only the waybill number.
                if (string.IsNullOrEmpty(paramModel.waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                    return;
                }
                // Only a missing amount is rejected; zero or negative amounts pass this check.
                // Description is optional and may be null.
                if (!paramModel.amount.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Money"));
                    return;
                }
                string param = JsonConvert.SerializeObject(paramModel);
                // Uses the same endpoint as the ordinary order, and the type field tells the two
                // apart.
                var result = DataRequest.Post<List<ReturnData>>("/fm/clientBill/addBillItem", param, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    var message = "";
                    foreach (var item in result.Data)
                    {
                        message = message + item.Value + ":" + item.Message + "\r\n";
                    }
                    TextWindow txtWin = new TextWindow();
                    txtWin.Text = Language.Get("Lang.AddFailed") + "\r\n" + message;
                    txtWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + ex.Message);
            }
        }
    }
}
