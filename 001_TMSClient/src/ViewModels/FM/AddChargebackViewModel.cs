/*
 * Backs the chargeback entry dialog. Picking a client through Client loads that client's status-2
 * bills into BillNumberList. Query looks up one status-2 bill by BillNum, fills the client, amount
 * and memo from it, and then asks the server for the pay account's balance. Update asks the user
 * to confirm and posts the current BillNum, ClientId, PayAccount, DeductionAmount and Memo to the
 * withhold endpoint. When that post succeeds, Update closes the hosting window with a true
 * DialogResult.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 新增扣款视图模型
    /// </summary>
    class AddChargebackViewModel : NotificationObject
    {
        #region 命令
        /// <summary>
        /// Update and CloseCommand take the hosting Window as their parameter so they can end the
        /// dialog; the client and query commands work only on this view model's own properties.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; set; }
        #endregion
        #region 属性
        private int? _clientId;
        private string _clientName;
        private string _payAccount;
        private string _clientAccount;
        private List<int?> _idsLsit;
        /// <summary>
        /// Stored as text because it is filled from the server's Data value through ToString; it is
        /// shown only and is never sent back.
        /// </summary>
        private string _accountBalance;

        private List<ClientBill> _billNumberList;
        /// <summary>
        /// Starts as the summed item amount of the bill found by Query; whatever value it holds is
        /// what Update sends as amount.
        /// </summary>
        private decimal? _deductionAmount;
        private string _referenceNo;
        private string _memo;
        /// <summary>
        /// The bill number drives Query and is also what Update sends as referenceNo; the
        /// ReferenceNo property is not part of that payload.
        /// </summary>
        private string _billNum;
        private ClientBill _billItem;


        /// <summary>
        /// 客户ID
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
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
        /// <summary>
        /// 付款账号
        /// </summary>
        public string PayAccount
        {
            get
            {
                return _payAccount;
            }
            set
            {
                _payAccount = value;
                RaisePropertyChanged("PayAccount");
            }
        }

        /// <summary>
        /// 客户账号
        /// </summary>
        public string ClientAccount
        {
            get
            {
                return _clientAccount;
            }
            set
            {
                _clientAccount = value;
                RaisePropertyChanged("ClientAccount");
            }
        }

        /// <summary>
        /// 账单id集合
        /// </summary>
        public List<int?> IdsLsit
        {
            get
            {
                return _idsLsit;
            }
            set
            {
                _idsLsit = value;
                RaisePropertyChanged("IdsLsit");
            }
        }

        /// <summary>
        /// 账户余额
        /// </summary>
        public string AccountBalance
        {
            get
            {
                return _accountBalance;
            }
            set
            {
                _accountBalance = value;
                RaisePropertyChanged("AccountBalance");
            }
        }
        /// <summary>
        /// 账单号集合
        /// </summary>
        public List<ClientBill> BillNumberList
        {
            get
            {
                return _billNumberList;
            }
            set
            {
                _billNumberList = value;
                RaisePropertyChanged("BillNumberList");
            }
        }

        /// <summary>
        /// 扣款金额
        /// </summary>
        public decimal? DeductionAmount
        {
            get
            {
                return _deductionAmount;
            }
            set
            {
                _deductionAmount = value;
                RaisePropertyChanged("DeductionAmount");
            }
        }

        /// <summary>
        /// 参考号
        /// </summary>
        public string ReferenceNo
        {
            get
            {
                return _referenceNo;
            }
            set
            {
                _referenceNo = value;
                RaisePropertyChanged("ReferenceNo");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        /// <summary>
        /// Read by Query as the lookup key, then overwritten with the BILL_NUM value returned for
        /// the matched bill.
        /// </summary>
        public string BillNum
        {
            get
            {
                return _billNum;
            }
            set
            {
                _billNum = value;
                RaisePropertyChanged("BillNum");
            }
        }

        public ClientBill BillItem
        {
            get
            {
                return _billItem;
            }
            set
            {
                _billItem = value;
                RaisePropertyChanged("BillItem");
            }
        }
        /// <summary>
        /// 账单项
        /// </summary>
        public class ClientBill : Selectable
        {
            /// <summary>
            /// One ClientBill is built per row returned by QueryBillNumListByClientId; Id and
            /// BillNum come straight from T_CLIENT_BILL, and BillAmount comes from the bill's own
            /// BILL_AMOUNT column.
            /// </summary>
            private int? _id;
            private decimal? _billAmount;
            private string _billNum;

            /// <summary>
            /// 序号
            /// </summary>
            public int? Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            }

            /// <summary>
            /// 账单金额
            /// </summary>
            public decimal? BillAmount
            {
                get
                {
                    return _billAmount;
                }
                set
                {
                    _billAmount = value;
                    RaisePropertyChanged("BillAmount");
                }
            }

            /// <summary>
            /// 账单号
            /// </summary>
            public string BillNum
            {
                get
                {
                    return _billNum;
                }
                set
                {
                    _billNum = value;
                    RaisePropertyChanged("BillNum");
                }
            }
        }
        #endregion

        /// <summary>
        /// QueryCommand is the only command with a public setter; the other commands are fixed once
        /// here.
        /// </summary>
        public AddChargebackViewModel()
        {
            UpdateCommand = new DelegateCommand<Window>(Update);
            ClientCommand = new DelegateCommand(Client);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            QueryCommand = new DelegateCommand(Query);
        }

        /// <summary>
        /// Fills the form from a single bill, then fetches that client's account balance in a
        /// second server request, so the balance depends on the first lookup succeeding.
        /// </summary>
        private void Query()
        {
            // Only a null BillNum skips the lookup; an empty string still runs the query and
            // simply matches nothing.
            if (BillNum != null)
            {
                // bill_amount is the sum of the bill's items from the grouped subquery; a bill
                // with no items gets no subquery row, so its amount is null. Only bills with
                // status 2 match. Single quotes in BillNum are doubled so that they stay inside
                // the string literal.
                var sql = string.Format(
                                        @"
                                            select 
                                                  t.id,
                                                  c.name clientName, 
                                                  t.client_id, 
                                                  t.bill_num,
                                                  s.bill_amount,
                                                  c.pay_account,
                                                   t.memo
                                              from t_client_bill t
                                              left join ( select nvl(sum(i.amount),0) bill_amount,i.bill_id
                                                                   from t_client_bill_item i
                                                                  group by i.bill_id) s on t.id=s.bill_id
                                              left join t_client c
                                                on t.client_id = c.id
                                             where t.bill_num = '{0}'
                                           and t.status = 2 ", BillNum.Replace("'", "''"));
                var result = DataRequest.QueryDictionary(sql);
                // With no matching bill the method returns quietly and leaves every property as it
                // was.
                if (result == null)
                {
                    return;
                }
                foreach (var item in result)
                {
                    ClientId = Converter.Convert<int?>(result["CLIENT_ID"]);
                    ClientName = Converter.Convert<string>(result["CLIENTNAME"]);
                    BillNum = Converter.Convert<string>(result["BILL_NUM"]);
                    DeductionAmount = Converter.Convert<decimal?>(result["BILL_AMOUNT"]);
                    Memo = Converter.Convert<string>(result["MEMO"]);
                }
                // The lookup dictionary itself is reused as the request body, so the server
                // receives every selected bill column plus these two extra keys.
                result.Add("clientId", ClientId.ToString());
                result.Add("payAccount", Converter.Convert<string>(result["PAY_ACCOUNT"]));
                var param = JsonConvert.SerializeObject(result);
                var result1 = DataRequest.Post<string>("/fm/findPayAccount", param, 60000, true);
                // On any status other than "success", the balance and PayAccount keep their
                // previous values and no message is shown.
                if (result1.Status == "success")
                {
                    AccountBalance = result1.Data.ToString();
                    PayAccount = Converter.Convert<string>(result["PAY_ACCOUNT"]);
                }
            }
        }


        #region 方法

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            // Closing without setting DialogResult makes the caller's ShowDialog return false.
            win.Close();
        }

        /// <summary>
        /// 打开客户窗口
        /// </summary>
        public void Client()
        {
            // Opens the client picker modally; only a confirmed pick changes the client and
            // reloads the bill list.
            try
            {
                Views.WIN.ClientSelectWindow win = new Views.WIN.ClientSelectWindow();//打开新窗口
                var bol = win.ShowDialog();
                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (true == bol)
                {
                    ClientId = win.ClientId;
                    ClientName = win.ClientName;
                    // Reloads BillNumberList right away so the bill choices always belong to the
                    // client that was just picked.
                    QueryBillNumListByClientId(ClientId);
                }
            }
            catch (Exception ex)
            {
                // Failures in the picker or in the bill query end up here as a message, and the
                // previous client values stay as they were.
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Update(Window win)
        {
            try
            {
                // Nothing is sent unless the user presses OK; Cancel or closing the box leaves the
                // form open and unchanged.
                MessageBoxResult mb = MessageBox.Show(Language.Get("Lang.Alert.AreYouSure", "Lang.Chargeback"),
                    Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel,
                    MessageBoxImage.Question);
                if (mb == MessageBoxResult.OK)
                {
                    // The payload is taken from the current property values, whether they came
                    // from Query, from the client picker or from user edits; any null value is
                    // serialized as JSON null.
                    var paramModel = new
                    {
                        referenceNo = Converter.Convert<string>(BillNum),
                        clientId = Converter.Convert<int?>(ClientId),
                        payAccount = Converter.Convert<string>(PayAccount),
                        amount = Converter.Convert<decimal?>(DeductionAmount),
                        memo = Converter.Convert<string>(Memo)
                    };
                    var param = JsonConvert.SerializeObject(paramModel);
                    // The int? result data is not used; only Status and Message decide what
                    // happens next.
                    var result = DataRequest.Post<int?>("/fm/withhold", param, 60000, true);

                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        // Setting DialogResult on a modal window closes it and hands true back to
                        // the code that opened it.
                        win.DialogResult = true;
                    }
                    else
                    {
                        // The server's message is appended after the localized failure text, and
                        // the dialog stays open so the user can try again.
                        string strMessage = result.Message;
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + strMessage);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 通过客户id 查询账单号
        /// </summary>
        /// <param name="client_id"></param>
        public void QueryBillNumListByClientId(int? client_id)
        {
            // A null client id returns without touching BillNumberList, so any list loaded before
            // stays in place.
            if (!client_id.HasValue)
            {
                return;
            }
            // Uses the same status-2 filter as Query, but reads each bill's own BILL_AMOUNT
            // instead of summing its items.
            string sql = string.Format(@"SELECT CB.BILL_NUM AS BILL_NUM,CB.ID,CB.BILL_AMOUNT FROM T_CLIENT_BILL CB WHERE CB.CLIENT_ID = {0} AND CB.STATUS=2", client_id);
            DataTable dt = DataRequest.Query(sql);
            List<ClientBill> clientList = new List<ClientBill>();
            // Builds one ClientBill per row; an empty result gives an empty list rather than null.
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                ClientBill clientBill = new ClientBill { };
                clientBill.Id = Converter.Convert<int?>((dt.Rows[i])["ID"]);
                clientBill.BillNum = Converter.Convert<string>((dt.Rows[i])["BILL_NUM"]);
                clientBill.BillAmount = Converter.Convert<decimal?>((dt.Rows[i])["BILL_AMOUNT"]);
                clientList.Add(clientBill);
            }
            // A new list is assigned so that the change notification fires; changing the old list
            // in place would not update the binding.
            this.BillNumberList = clientList;
        }
        #endregion


    }
}
