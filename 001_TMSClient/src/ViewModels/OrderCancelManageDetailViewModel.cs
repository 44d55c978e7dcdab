/*
 * Creates intercept records for one or more waybill numbers, entered as separate lines, that all
 * share a single reason. Save checks that both inputs are filled and splits the number text on
 * CRLF. For each line it first asks ExistWayBillNum whether the number exists in t_order_pre or
 * t_order, then posts waybillNum, reason and status 1 as JSON to /orderIntercept/add. Unknown
 * numbers and rejected posts are gathered into one message. Accepted numbers are kept in
 * _postedNumbers for the lifetime of this instance, so a repeated Save skips them.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using TMS.Client.Utils;
namespace TMS.Client.ViewModels
{
    public class OrderCancelManageDetailViewModel : NotificationObject
    {
        #region Command

        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }


        #endregion

        #region PublicProperty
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

        private string _orderNumber;
        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                RaisePropertyChanged("OrderNumber");
            }
        }

        private string _reason;
        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged("Reason");
            }
        }


        #endregion
        /// <summary>
        /// Filled only by successful posts and never cleared, so it spans every Save call made on
        /// this view model.
        /// </summary>
        private readonly HashSet<string> _postedNumbers = new HashSet<string>();
        public OrderCancelManageDetailViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
          

        }
        /// <summary>
        /// Both placeholders are bound to the same number, one for each branch of the UNION ALL, so
        /// a match in either table counts. A null WAYBILL_NUM entry in the returned dictionary is
        /// read as no match.
        /// </summary>
        public bool ExistWayBillNum(string WaybillNum)
        {
            List<object> parameterse = new List<object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            string sql = string.Format(@"select t.waybill_num from t_order_pre t where t.waybill_num=? union all select t.waybill_num from t_order t where t.waybill_num=?  ");
            parameterse.Add(WaybillNum);
            parameterse.Add(WaybillNum);
            data = DataRequest.QueryDictionary(sql, parameterse.ToArray(), true);
            if (data["WAYBILL_NUM"] != null)
            {
                return true;
            }
            else
            {
               
                return false;
            }
        }
        public void Save(Window win)
        {
            try
            {
                    // The checks run in order and stop at the first empty field, showing one
                    // message each time.
                    if (string.IsNullOrEmpty(OrderNumber))
                    {
                        MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.WaybillNumber") + Language.Get("Lang.IsRequired"));
                        return;
                    }
                if (string.IsNullOrEmpty(Reason))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Reason"));
                    return;
                }
                // Only the two-character CRLF sequence separates numbers; text broken by a bare
                // newline stays one line. Example: "A\r\n\r\nB" yields "A", "" and "B", and the
                // empty middle entry is skipped below.
                string[] lines = Regex.Split(OrderNumber, "\r\n", RegexOptions.IgnoreCase);

                    string results = "";
                    foreach (string line in lines)
                    {
                        if (line.Equals(""))
                        {
                            continue;
                        }
                        // Numbers accepted earlier on this instance are skipped without a database
                        // check or a post, and this also drops a repeat of the same number later
                        // in the same input.
                        if (_postedNumbers.Contains(line))
                        {
                            continue;
                        }
                        // Each remaining line costs one database query here and, if the number is
                        // found, one POST below.
                        if (!ExistWayBillNum(line))
                        {

                            results = results + "[" + line + "]" + Language.Get("Lang.NoBillNumOrPreOrderNum") + "\n";
                            continue;
                        }
                        // Every new record is sent with status 1; the list screen always hides
                        // rows whose status is 0.
                        var Obj = new
                        {
                            waybillNum = line,
                            reason = Reason,
                            status = 1,

                        };
                        string content = JsonConvert.SerializeObject(Obj);
                        Result<int?> result = DataRequest.Post<int?>("/orderIntercept/add", content);
                        if (result.Status != "success")
                        {
                            // On failure the line is left out of _postedNumbers, so it is tried
                            // again on the next Save.
                            results = results + "[" + line + "]" + Language.Get("Lang.SaveFailed") + " " + result.Message + "\n";
                        }
                        else
                        {
                            _postedNumbers.Add(line);
                        }

                    }
                    // The dialog closes with true only when every line succeeded. Otherwise it
                    // stays open, and pressing Save again posts only the lines that have not
                    // yet gone through.
                    if (!results.Equals(""))
                    {
                        MessageBox.Show(results);
                    }
                    else
                    {
                        win.DialogResult = true;
                    }


            }
            catch (Exception ex)
            {
                // An exception ends the loop early; numbers posted before it stay in
                // _postedNumbers and are skipped next time.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closing this way leaves DialogResult unset, so the list is not reloaded even if some
        /// numbers were already added.
        /// </summary>
        public void Close(Window win)
        {
            win.Close();
        }


    }
}
