/*
 * Edits one client's settlement mode, payment days and credit limit. Query loads the row for Id
 * into Data, the view edits the dictionary's values, and update posts them to the client update
 * endpoint and closes the dialog on success. Id must be set before Query, and update does nothing
 * until Query has filled Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Newtonsoft.Json;

    public class SetCreditLineViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// True when the user has the W_ClientBalance permission; ClientBalanceAuth carries the
        /// same result as a "Visible" or "Collapsed" string.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        private string _clientBalanceAuth;
        public string ClientBalanceAuth
        {
            get { return _clientBalanceAuth; }
            set
            {
                _clientBalanceAuth = value;
                RaisePropertyChanged("ClientBalanceAuth");
            }
        }

        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        private Dictionary<string, object> _data;
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        public SetCreditLineViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_ClientBalance");
            if (IsDisplayM)
            {
                ClientBalanceAuth = "Visible";
            }
            else
            {
                ClientBalanceAuth = "Collapsed";
            }

            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        public void Query()
        {
            try
            {
                var sql = @"
                                 select
		                                c. id as clientid,
		                                c. name as clientname,
		                                c.settlement_mode,
                                        c.paydays,
		                                c.credit_limit
		                                from t_client c where c.id=?";
                // The query selects by Id, so a null Id finds no client. If the call throws, Data
                // keeps its previous value and the message is shown.
                this.Data = DataRequest.QueryDictionary(sql, new object[] { this.Id },true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void update(Window win)
        {
            // With no loaded data there is nothing to send, so the command is ignored without a
            // message.
            if (this.Data != null)
            {
                try
                {
                    // Values are read back from the upper-case keys, so the view must edit those
                    // same entries. The client id comes from Id rather than the loaded CLIENTID;
                    // the credit limit is sent as text and paydays as a nullable number.
                    var data = new
                    {
                        clientid = Converter.Convert<int?>(Id),
                        SETTLEMENT_MODE = Converter.Convert<string>(this.Data["SETTLEMENT_MODE"]),
                        credit_limit = Converter.Convert<string>(this.Data["CREDIT_LIMIT"]),
                        paydays = Converter.Convert<int?>(this.Data["PAYDAYS"])
                    };
                    var jsonData = JsonConvert.SerializeObject(data);
                    var res = DataRequest.Post<int?>("/client/update", jsonData);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        // For a window opened with ShowDialog, setting DialogResult closes it and
                        // returns true to the opener.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
