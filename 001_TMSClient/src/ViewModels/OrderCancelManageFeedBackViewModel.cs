/*
 * Loads one intercept record by Id and sends its status and description back to the server. Query
 * fetches the record, joined to t_waybill_number, into the Data dictionary. Save reads ID, STATUS
 * and DESCRIPTION from that dictionary and posts them as JSON to /orderIntercept/update. Id must
 * be assigned before QueryCommand runs, and Data must be loaded before Save, since Save indexes it
 * directly. A successful save sets DialogResult to true, which the list screen uses as its signal
 * to reload.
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
    public class OrderCancelManageFeedBackViewModel : NotificationObject
    {
        #region Command

        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }

        #endregion
        #region PublicProperty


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

        /// <summary>
        /// The list screen assigns this from the selected row before showing the dialog; Query
        /// binds it as its only parameter.
        /// </summary>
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

        private int? _state;
        public int? State
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        private string _instructions;
        public string Instructions
        {
            get { return _instructions; }
            set
            {
                _instructions = value;
                RaisePropertyChanged("Instructions");
            }
        }
        #endregion
        public OrderCancelManageFeedBackViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);

        }
        private void Query()
        {
            try
            {
               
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
                // The result replaces Data as a whole, which raises one change notification for
                // Data.
                Data = DataRequest.QueryDictionary(sql, new object[] { Id },true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Save(Window win)
        {
            try
            {
                // Values are taken from Data by the upper-case column names; if Data was never
                // loaded, this line throws and the catch shows the message.
                var Obj = new
                {
                    id = Data["ID"],
                    status = Data["STATUS"],
                    description = Data["DESCRIPTION"],
                };
                // A null status blocks the post and keeps the dialog open; a null description is
                // not checked and is serialised as null.
                if (Obj.status == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Reason") + Language.Get("Lang.IsRequired"));
                    return;
                }
                string content = JsonConvert.SerializeObject(Obj);
                Result<int?> result = DataRequest.Post<int?>("/orderIntercept/update", content);
                if (result.Status == "success")
                {
                    // MessageBox.Show blocks, so the dialog closes only after the user dismisses
                    // the success message.
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    // On failure DialogResult is left unset and the dialog stays open for another
                    // attempt.
                    MessageBox.Show(Language.Get("Lang.SaveFailed")+result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Close(Window win)
        {
            win.Close();
        }


    }
}
