/*
 * Looks up the balance for one client. QueryCommand runs Query, which posts the client id and
 * payment account as a JSON object and puts the returned data into AccountBalance for binding.
 * Nothing is sent while ClientId is empty. Failures and exceptions are shown in a message box
 * rather than thrown to the caller.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;

namespace TMS.Client.ViewModels.CM
{
    public class AccountBalanceViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        private int? _clientId;
        public int? ClientId { get => _clientId; set { _clientId = value; RaisePropertyChanged("ClientId"); } }
        private string _accountBalance;
        public string AccountBalance { get => _accountBalance; set { _accountBalance = value; RaisePropertyChanged("AccountBalance"); } }
        private string _paymentAccount;
        public string PaymentAccount { get => _paymentAccount; set { _paymentAccount = value; RaisePropertyChanged("PaymentAccount"); } }
        private string _clientAddress;
        public string ClientAddress { get => _clientAddress; set { _clientAddress = value; RaisePropertyChanged("ClientAddress"); } }
        public AccountBalanceViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
        }
        public void Query()
        {
            try
            {
                if (ClientId.HasValue)
                {
                    Dictionary<string, string> model = new Dictionary<string, string>();
                    model.Add("clientId", ClientId.ToString());
                    // A null PaymentAccount is sent as an empty string so the JSON always carries
                    // the payAccount key; for example, clientId 7 with no account gives
                    // {"clientId":"7","payAccount":""}.
                    model.Add("payAccount", PaymentAccount==null?"":PaymentAccount);
                    string jsonData = JsonConvert.SerializeObject(model);
                    Utils.Result<string> result = Utils.DataRequest.Post<string>("/fm/findPayAccount", jsonData);
                    if (result.Status == "success")
                    {
                        AccountBalance = result.Data.ToString();
                        // Assigning the property to itself leaves the value unchanged but raises
                        // PropertyChanged for PaymentAccount, so bound controls re-read it.
                        PaymentAccount = PaymentAccount;
                    }
                    else
                    {
                        // Clearing the balance on a failed lookup keeps an earlier client's figure
                        // from staying on screen.
                        AccountBalance = null;
                        MessageBox.Show("查询失败");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败\r\n" + ex.Message);
            }
        }
    }
}
