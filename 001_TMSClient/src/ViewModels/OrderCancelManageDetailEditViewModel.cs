/*
 * Loads one intercept record by Id and lets the user send its waybill number and reason back to
 * the server. Query runs a parameterised lookup of T_ORDER_INTERCEPT, left-joined to
 * t_waybill_number for the client and express model, and stores the result as the Data dictionary.
 * Save reads the ID, WAYBILL_NUM and REASON entries from that same dictionary and posts them as
 * JSON to /orderIntercept/update. Id has to be set before QueryCommand runs, because Query binds
 * it as its only parameter, and Save does nothing until Data has been filled.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class OrderCancelManageDetailEditViewModel : NotificationObject
    {
        #region Command

        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }

        #endregion
        #region PublicProperty

        /// <summary>
        /// True when the current user holds the W_OrderIntercept permission; it is set once in the
        /// constructor and not checked again.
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

        /// <summary>
        /// Holds the WPF visibility name "Visible" or "Collapsed", derived from IsDisplayM in the
        /// constructor, as a string a view can bind to a Visibility property.
        /// </summary>
        private string _orderInterceptAuth;
        public string OrderInterceptAuth
        {
            get { return _orderInterceptAuth; }
            set
            {
                _orderInterceptAuth = value;
                RaisePropertyChanged("ManageAuth");
            }
        }

        /// <summary>
        /// Save reads this dictionary by the upper-case column names of the query; the left join
        /// gives no client or express model values when no waybill row matches.
        /// </summary>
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

        public string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
        public int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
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
        #endregion

        public OrderCancelManageDetailEditViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_OrderIntercept");
            if (IsDisplayM)
            {
                OrderInterceptAuth = "Visible";
            }
            else
            {
                OrderInterceptAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
        }
        private void Query()
        {
            try
            {
               
                // The single ? placeholder is bound to Id, so the lookup filters on the intercept
                // id and pulls the waybill's client and express model alongside.
                string sql = @"
                                SELECT t.id,
       t.source,
       t.reason,
       t.description,
       t.create_user,
       t.create_date,
       t.modify_user,
       t.modify_date,
       t.status,
       t.waybill_num,
       w.client_id,
       w.express_model_code
  FROM T_ORDER_INTERCEPT t
  LEFT JOIN t_waybill_number w
    ON t.waybill_num = w.waybill_num
 where  t.id = ?";
                Data = DataRequest.QueryDictionary(sql, new object[] { Id },true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Save(Window win)
        {

            // Without loaded data, Save returns silently and the window stays open.
            if (Data!=null) { 
            try
            {
                // Only these three fields are sent; a missing key throws here, and the catch below
                // shows the exception text.
                var Obj = new
                {
                    id = Data["ID"],
                    waybillNum = Data["WAYBILL_NUM"],
                    reason = Data["REASON"],
                };
                string content = JsonConvert.SerializeObject(Obj);
                    Result<int?> result = DataRequest.Post<int?>("/orderIntercept/update", content);
                    if (result.Status == "success")
                    {
                        // Setting DialogResult on a window shown with ShowDialog closes it, and
                        // the list screen re-runs its query when the result is true.
                        win.DialogResult = true;
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    }
                else
                {
                    // On failure the window stays open, and the server's message is appended to
                    // the localised text after a comma.
                    MessageBox.Show(Language.Get("Lang.UpdateFailed") + "," + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false, so the caller does
        /// not reload its list.
        /// </summary>
        public void Close(Window win)
        {
            win.Close();
        }


    }
}
