/*
 * A WPF view model for a dialog that edits the service type and service provider of one main
 * waybill. Query loads the waybill row for Id into Data and fills in the two ids from it.
 * SelectedChange runs when the service type changes: it looks up that type's provider and replaces
 * ServiceProviderId. update posts the three ids as JSON and closes the dialog on success. Id must
 * be set and Query must succeed before update does anything, because update needs Data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.Views;

namespace TMS.Client.ViewModels
{
    public class OrderCheckOutUpdateViewModel : NotificationObject
    {
        #region
        #region
        /// <summary>
        /// The view binds to these commands; the window commands take the hosting window as their
        /// parameter.
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }

        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand SelectedChangeCommand { get; set; }

        /// <summary>
        /// Key of the waybill row. A null Id makes Query return at once and makes update ask the
        /// user to select a waybill.
        /// </summary>
        private int? _id;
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
        /// Single row loaded by Query, keyed by upper-case column names. update does nothing while
        /// this is null.
        /// </summary>
        private Dictionary<string, Object> _data;
        public Dictionary<string, Object> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        /// <summary>
        /// Starts with the loaded row's value, is replaced by SelectedChange, and is sent by
        /// update.
        /// </summary>
        private int? _serviceProviderId;
        public int? ServiceProviderId
        {
            get
            {
                return _serviceProviderId;
            }
            set
            {
                _serviceProviderId = value;
                RaisePropertyChanged("ServiceProviderId");
            }
        }
        private int? _serviceTypeId;
        public int? ServiceTypeId
        {
            get
            {
                return _serviceTypeId;
            }
            set
            {
                _serviceTypeId = value;
                RaisePropertyChanged("ServiceTypeId");
            }
        }
        #endregion
        public OrderCheckOutUpdateViewModel()
        {
            this.QueryCommand = new DelegateCommand(this.Query);
            this.UpdateCommand = new DelegateCommand<Window>(this.update);
            this.CloseCommand = new DelegateCommand<Window>(this.CloseWindown);
            this.SelectedChangeCommand = new DelegateCommand(this.SelectedChange);
        }
        #endregion
        #region
        #region
        public void Query()
        {
            // With no Id, nothing is queried and Data keeps whatever it held before.
            if (Id == null)
            {
                return;
            }
            try
            {
                string sql = @"
                                select t1.status,
                                       t1.id,
                                       t1.mwb_num,
                                       t1.out_date,
                                       t1.service_provider_id,
                                       t3.id service_type_id,
                                       t1.out_site,
                                       t1.memo
                                  from t_main_waybill t1
                                  left join t_main_waybill_item t2
                                    on 't1.mwb_num' = 't2.mwb_id'
                                  left join t_service_type t3
                                    on t1.service_type_id = t3.id
                                 where 1 = 1 and t1.id=?";
                // The one ? placeholder is bound to Id, so at most the row with that id is read.
                this.Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
                if (Data != null)
                {
                    // Keys are looked up in upper case, which is how the row's columns come back
                    // from this query.
                    ServiceProviderId = Converter.Convert<int?>(Data["SERVICE_PROVIDER_ID"]);
                    ServiceTypeId = Converter.Convert<int?>(Data["SERVICE_TYPE_ID"]);
                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so Data and the ids may still
                // hold earlier values.
                MessageBox.Show(ex.Message);
            }
        }
        public void update(Window win)
        {
            // This guard means a save happens only after Query has loaded a row.
            if (Data != null)
            {
                try
                {
                    // Serialized as {"Id":5,"ServiceProviderId":3,"ServiceTypeId":7} for Id 5,
                    // provider 3 and type 7. Null ids are sent as null.
                    var param = new { Id = Converter.Convert<int?>(Id), ServiceProviderId=Converter.Convert<int?>(ServiceProviderId), ServiceTypeId=Converter.Convert<int?>(ServiceTypeId) };
                    if (param.Id == null)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.MainWayBill"));
                        return;
                    }
                    string jsonObj = JsonConvert.SerializeObject(param);
                    Result<int?> result = DataRequest.Post<int?>("/mainwaybill/update", jsonObj, 60000, true);
                    // Only the exact status "success" counts as saved; any other status shows the
                    // failure message.
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        // Setting DialogResult on a window opened with ShowDialog closes it and
                        // returns true to the caller.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        public void SelectedChange()
        {
            // A cleared service type leaves the provider unchanged.
            if (Converter.Convert<int?>(ServiceTypeId) != null)
            {
                Dictionary<string, object> result = new Dictionary<string, object>();

                string json = @"select t.service_provider_id from t_service_type t where t.id=?";
                result = DataRequest.QueryDictionary(json, new object[] { Converter.Convert<int?>(ServiceTypeId) }, true);
                // The provider is only replaced when the service type has one, so a type without a
                // provider keeps the current choice.
                if (Converter.Convert<int?>(result["SERVICE_PROVIDER_ID"]) != null)
                { 
                    ServiceProviderId = Converter.Convert<int?>(result["SERVICE_PROVIDER_ID"]);
                }
            }
        }
        #endregion
        /// <summary>
        /// Closes the window without setting DialogResult, so the caller gets no true result.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
       
        #endregion
    }


}
