/*
 * Loads one customer's transaction history for display. Query is bound to QueryCommand and posts
 * the customer Id to the server's transaction-history endpoint. On a success status it replaces
 * Data with the returned list, and the change notification refreshes bound views.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class CustomerBalanceChangeRecordViewModel : NotificationObject
    {
        /// <summary>
        ///     查询Command
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }

        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private List<History> _data;
        public List<History> Data
        {
            get { return _data; }
            set
            {
                this._data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        public CustomerBalanceChangeRecordViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
        }

        public void Query() {
            // Without an Id there is no client to ask about, so the command does nothing and Data
            // keeps its previous contents.
            if (!Id.HasValue)
            {
                return;
            }
            try
            {
                var param = new Dictionary<string, string>
                {
                    { "clientId", Converter.Convert<string>(this.Id) }
                };
                var response = DataRequest.Post<Models.TransactionHistory>("/client/getTransactionHistory", param, 60000, true);
                // Any other status leaves Data as it was, so the view keeps showing the previously
                // loaded records.
                if (response.Status == "success")
                {
                    this.Data = response.Data.list;
                }
            }
            catch (Exception ex)
            {
                // Request or conversion failures are shown to the user instead of escaping the
                // command.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
