/*
 * Drives a dialog that creates a record by posting an origin site, a service provider id, a
 * service type id and a memo as JSON to "/mainwaybill/add". Provider and type lists are each
 * loaded twice: the "Save" lists keep the full set, and the other two are the filtered copies that
 * the drop-downs bind to. The filter commands rebuild the bound list from the full one by name,
 * then open the drop-down. SelectType picks a type through a separate dialog and needs a provider
 * first, while SelectedChange looks up the provider that owns the chosen type.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.ViewModels.LC;
using TMS.Client.Views.LC;

namespace TMS.Client.ViewModels
{
    public class OrderCheckOutAddViewModel : NotificationObject
    {

        /// <summary>
        /// Save and Close take the hosting Window as their command parameter, so they can set its
        /// DialogResult or close it directly.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand SelectedChangeCommand { get; private set; }
        public DelegateCommand SelectTypeCommand { get; private set; }

        public DelegateCommand SelectServiceProviderCommand { get; private set; }
        public DelegateCommand SelectServiceTypeCommand { get; private set; }

        private string _outSite;
        public string OutSite
        {
            get { return _outSite; }
            set { _outSite = value; RaisePropertyChanged("OutSite"); }
        }
        /// <summary>
        /// Set to true after each filter so the bound combo box shows its matches; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _isDropDownOpenSp=false;
        public bool IsDropDownOpenSp
        {
            get { return _isDropDownOpenSp; }
            set { _isDropDownOpenSp = value;RaisePropertyChanged("IsDropDownOpenSp"); }
        }
        private bool _isDropDownOpenSt = false;
        public bool IsDropDownOpenSt
        {
            get { return _isDropDownOpenSt; }
            set { _isDropDownOpenSt = value; RaisePropertyChanged("IsDropDownOpenSt"); }
        }
        /// <summary>
        /// InfoSp and InfoSt hold the text typed to filter providers and types.
        /// </summary>
        private string _infoSp;
        public string InfoSp
        {
            get { return _infoSp; }
            set { _infoSp = value; RaisePropertyChanged("InfoSp"); }
        }
        private string _infoSt;
        public string InfoSt
        {
            get { return _infoSt; }
            set { _infoSt = value; RaisePropertyChanged("InfoSt"); }
        }
       
        /// <summary>
        /// Filtering always starts from this full list, not from the bound one. So typing "ab" and
        /// then going back to "a" widens the matches again.
        /// </summary>
        private List<ServiceProvider> _saveServiceProviderData;
        public List<ServiceProvider> SaveServiceProviderData
        {
            get { return _saveServiceProviderData; }
            set { _saveServiceProviderData = value; RaisePropertyChanged("SaveServiceProviderData"); }
        }
        private List<ServiceProvider> _serviceProviderData;
        public List<ServiceProvider> ServiceProviderData
        {
            get { return _serviceProviderData; }
            set { _serviceProviderData = value; RaisePropertyChanged("ServiceProviderData"); }
        }
        private List<ServiceType> _saveServiceTypeData;
        public List<ServiceType> SaveServiceTypeData
        {
            get { return _saveServiceTypeData; }
            set { _saveServiceTypeData = value; RaisePropertyChanged("SaveServiceTypeData"); }
        }
        private List<ServiceType> _serviceTypeData;
        public List<ServiceType> ServiceTypeData
        {
            get { return _serviceTypeData; }
            set { _serviceTypeData = value; RaisePropertyChanged("ServiceTypeData"); }
        }
        

        private int? _serviceProviderId;
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; RaisePropertyChanged("ServiceProviderId"); }
        }

        private string _serviceType;
        public string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; RaisePropertyChanged("ServiceType"); }
        }
        /// <summary>
        /// Kept as a string and converted to int? where SelectedChange and Add need a number.
        /// </summary>
        private string _serviceTypeId;
        public string ServiceTypeId
        {
            get { return _serviceTypeId; }
            set { _serviceTypeId = value; RaisePropertyChanged("ServiceTypeId"); }
        }
        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }
        public OrderCheckOutAddViewModel()
        {
            // The origin site defaults to the current organization's name.
            OutSite = Environmental.OrganizationName;
            // Each list comes from its own DynamicDataProvider instance.
            SaveServiceProviderData= (new DynamicDataProvider()).ServiceProvider;
            ServiceProviderData = (new DynamicDataProvider()).ServiceProvider;
            SaveServiceTypeData= (new DynamicDataProvider()).ServiceType;
            ServiceTypeData = (new DynamicDataProvider()).ServiceType;

            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            SelectedChangeCommand = new DelegateCommand(SelectedChange);
            SelectTypeCommand = new DelegateCommand(SelectType);

            SelectServiceProviderCommand = new DelegateCommand(SelectServiceProvide);
            SelectServiceTypeCommand = new DelegateCommand(SelectServiceType);
        }

        /// <summary>
        /// Keeps providers whose Name contains InfoSp, a case-sensitive ordinal match, so "Ex"
        /// keeps "Express A" but not "express b". If InfoSp is null, Contains throws, and the catch
        /// leaves the full list assigned just before with the drop-down still closed.
        /// </summary>
        private void SelectServiceProvide()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InfoSp))
                {
                    ServiceProviderData = SaveServiceProviderData;
                }
                ServiceProviderData = SaveServiceProviderData.Where(p => p.Name.Contains(InfoSp)).ToList();
                IsDropDownOpenSp = true;
            }
            catch{
                
            }
        }
        /// <summary>
        /// Same filtering as for providers, applied to the service types with InfoSt.
        /// </summary>
        private void SelectServiceType()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InfoSt))
                {
                    ServiceTypeData = SaveServiceTypeData;
                }
                ServiceTypeData = SaveServiceTypeData.Where(p => p.Name.Contains(InfoSt)).ToList();
                IsDropDownOpenSt = true;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Hands the chosen provider id to the type dialog's view model. Only when that dialog
        /// returns true does it copy back the type name and the dialog's Result, as a string id.
        /// </summary>
        public void SelectType()
        {
            if(ServiceProviderId.HasValue)
            {
                SelectTypeWindow win = new SelectTypeWindow();
                (win.DataContext as SelectTypeViewModel).ServiceProvideId = ServiceProviderId;
                if (win.ShowDialog() == true)
                {
                    this.ServiceType = (win.DataContext as SelectTypeViewModel).ServiceType;
                    this.ServiceTypeId = Converter.Convert<string>((win.DataContext as SelectTypeViewModel).Result);
                }
            }
            else
            {
                // Localized alert built from an alert key plus the provider label key.
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
            }
        }
        /// <summary>
        /// Keeps the provider in step with a chosen type: when ServiceTypeId converts to an int,
        /// the type's owning provider is read from the database and replaces ServiceProviderId.
        /// </summary>
        public void SelectedChange()
        {
            if(Converter.Convert<int?>(this.ServiceTypeId)!=null)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                string sql = string.Format("select t.service_provider_id from t_service_type t where t.id={0}",
                    Converter.Convert<int?>(this.ServiceTypeId)
                    );
                data = DataRequest.QueryDictionary(sql);
                // The column key is read in upper case, as QueryDictionary returns it; a null
                // value leaves the current provider unchanged.
                if (Converter.Convert<int?>(data["SERVICE_PROVIDER_ID"]) != null)
                {
                    this.ServiceProviderId = Converter.Convert<int?>(data["SERVICE_PROVIDER_ID"]);
                }
            }
        }
        /// <summary>
        /// The anonymous type's property names become the JSON keys: outSite, serviceProviderId,
        /// serviceTypeId and memo.
        /// </summary>
        public void Add(Window win)
        {
            try
            {
                var item = new
                {
                    outSite = Converter.Convert<string>(OutSite),
                    serviceProviderId = Converter.Convert<int?>(ServiceProviderId),
                    serviceTypeId = Converter.Convert<int?>(ServiceTypeId),
                    memo = Converter.Convert<string>(Memo)
                };
                // Saving continues when at least one of the two ids is set; it stops only when
                // both are missing.
                if (!item.serviceProviderId.HasValue && !item.serviceTypeId.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
                    return;
                }
                string json = JsonConvert.SerializeObject(item);
                // Waits up to 60000 ms; alert: true is passed through to DataRequest.Post.
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/add", json, timeout: 60000, alert: true);
                // Only the exact status "success" counts. Setting DialogResult to true closes the
                // window and makes the caller's ShowDialog return true.
                if (result.Status == "success")
                {
                    win.DialogResult = true;
                }
                else
                {
                    // On failure the window stays open and the server message is appended to the
                    // localized failure text.
                    MessageBox.Show(Language.Get("Lang.AddFailed")  + result.Message);
                }

            }
            catch (Exception e)
            {
                // Any exception, including one from the request, is shown as a message and leaves
                // the dialog open.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so a caller's ShowDialog returns false.
        /// </summary>
        public void CloseWindown(Window win)
        {
            win.Close();
        }

        
    }
}
