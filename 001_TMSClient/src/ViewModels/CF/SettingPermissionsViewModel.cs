/*
 * Backs a dialog that edits the permission set of one role. Query first hands the module
 * configuration from /data/config/module to PermissionListUtil. When Id is set, it then reads that
 * role's PERMISSION text from T_ROLE and lets PermissionListUtil build Data, a map from group key
 * to Permission collections. Update flattens the checked entries of Data into one comma-separated
 * name list, posts it with Id to /role/update, and sets DialogResult true on success; Cancel sets
 * it false. Fourteen per-group collections each have an all-selected flag whose setter checks or
 * clears every item in that collection.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.CF
{
    public class SettingPermissionsViewModel : NotificationObject
    {
        /// <summary>
        /// Holds the grouped permissions that Update reads. The IsSelected value of each item
        /// decides what is saved, and the string keys come from PermissionListUtil.
        /// </summary>
        private Dictionary<string, ObservableCollection<Permission>> _data;

        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// Both Update and Cancel take the dialog window as their command parameter and finish by
        /// setting its DialogResult.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        public Dictionary<string, ObservableCollection<Permission>> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }


        /// <summary>
        /// The per-group collections below are separate properties from Data. The all-selected
        /// flags and DecidingChooseAll read and write these collections, while GetPermission reads
        /// only Data.
        /// </summary>
        private ObservableCollection<Permission> _warehouseManagementList;

        public ObservableCollection<Permission> WarehouseManagementList
        {
            get { return _warehouseManagementList; }
            set { _warehouseManagementList = value; RaisePropertyChanged("WarehouseManagementList"); }
        }

        private ObservableCollection<Permission> _financialManagementList;

        public ObservableCollection<Permission> FinancialManagementList
        {
            get { return _financialManagementList; }
            set { _financialManagementList = value; RaisePropertyChanged("FinancialManagementList"); }
        }

        private ObservableCollection<Permission> _customerManagementList;

        public ObservableCollection<Permission> CustomerManagementList
        {
            get { return _customerManagementList; }
            set { _customerManagementList = value; RaisePropertyChanged("CustomerManagementList"); }
        }

        private ObservableCollection<Permission> _countryManagementList;

        public ObservableCollection<Permission> CountryManagementList
        {
            get { return _countryManagementList; }
            set { _countryManagementList = value; RaisePropertyChanged("CountryManagementList"); }
        }

        private ObservableCollection<Permission> _customerServiceList;

        public ObservableCollection<Permission> CustomerServiceList
        {
            get { return _customerServiceList; }
            set { _customerServiceList = value; RaisePropertyChanged("CustomerServiceList"); }
        }
        private ObservableCollection<Permission> _pickupManagementList;

        public ObservableCollection<Permission> PickupManagementList
        {
            get { return _pickupManagementList; }
            set { _pickupManagementList = value; RaisePropertyChanged("PickupManagementList"); }
        }
        private ObservableCollection<Permission> _trackingManagementList;

        public ObservableCollection<Permission> TrackingManagementList
        {
            get { return _trackingManagementList; }
            set { _trackingManagementList = value; RaisePropertyChanged("TrackingManagementList"); }
        }
        private ObservableCollection<Permission> _operationManagementList;

        public ObservableCollection<Permission> OperationManagementList
        {
            get { return _operationManagementList; }
            set { _operationManagementList = value; RaisePropertyChanged("OperationManagementList"); }
        }
        

        private ObservableCollection<Permission> _organizationManagementList;

        public ObservableCollection<Permission> OrganizationManagementList
        {
            get { return _organizationManagementList; }
            set { _organizationManagementList = value; RaisePropertyChanged("OrganizationManagementList"); }
        }
        private ObservableCollection<Permission> _productChannelManagementList;

        public ObservableCollection<Permission> ProductChannelManagementList
        {
            get { return _productChannelManagementList; }
            set { _productChannelManagementList = value; RaisePropertyChanged("ProductChannelManagementList"); }
        }
        private ObservableCollection<Permission> _statisticalReportList;

        public ObservableCollection<Permission> StatisticalReportList
        {
            get { return _statisticalReportList; }
            set { _statisticalReportList = value; RaisePropertyChanged("StatisticalReportList"); }
        }
        private ObservableCollection<Permission> _reportDictionaryManagementList;

        public ObservableCollection<Permission> ReportDictionaryManagementList
        {
            get { return _reportDictionaryManagementList; }
            set { _reportDictionaryManagementList = value; RaisePropertyChanged("ReportDictionaryManagementList"); }
        }
        private ObservableCollection<Permission> _userManagementList;

        public ObservableCollection<Permission> UserManagementList
        {
            get { return _userManagementList; }
            set { _userManagementList = value; RaisePropertyChanged("UserManagementList"); }
        }
        private ObservableCollection<Permission> _roleManagementList;

        public ObservableCollection<Permission> RoleManagementList
        {
            get { return _roleManagementList; }
            set { _roleManagementList = value; RaisePropertyChanged("RoleManagementList"); }
        }

        /// <summary>
        /// Identifies the role being edited. Query skips the role lookup while Id is null, and
        /// Update sends it as the Id of the posted pair.
        /// </summary>
        private long? _id;

        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }







        /// <summary>
        /// Each flag's getter returns only the stored value; it is not derived from the items'
        /// IsSelected state.
        /// </summary>
        private bool _isOperationManagementListAllSelected = false;

        public bool IsOperationManagementListAllSelected
        {
            get
            {
                return _isOperationManagementListAllSelected;
            }
            // Setting the flag writes the same value to every item of OperationManagementList,
            // whether checking or clearing. A null list is skipped, so the flag can be set before
            // the list exists.
            set
            {
                _isOperationManagementListAllSelected = value;
                if (OperationManagementList != null)
                {
                    foreach (Permission p in OperationManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsOperationManagementListAllSelected");
            }
        }

        private bool _isCustomerServiceListAllSelected = false;

        public bool IsCustomerServiceListAllSelected
        {
            get
            {
                return _isCustomerServiceListAllSelected;
            }
            // Same cascade for CustomerServiceList: true checks every entry and false clears every
            // entry. The change notice for the flag is raised after the items are updated.
            set
            {
                _isCustomerServiceListAllSelected = value;
                if (CustomerServiceList != null)
                {
                    foreach (Permission p in CustomerServiceList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsCustomerServiceListAllSelected");
            }
        }

        private bool _isPickupManagementListAllSelected = false;

        public bool IsPickupManagementListAllSelected
        {
            get
            {
                return _isPickupManagementListAllSelected;
            }
            // Assigning false here unchecks all of PickupManagementList, even if only some items
            // were checked before.
            set
            {
                _isPickupManagementListAllSelected = value;
                if (PickupManagementList != null)
                {
                    foreach (Permission p in PickupManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsPickupManagementListAllSelected");
            }
        }

        private bool _isTrackingManagementListAllSelected = false;

        public bool IsTrackingManagementListAllSelected
        {
            get
            {
                return _isTrackingManagementListAllSelected;
            }
            // For the tracking group, the field is updated before the items, and the change notice
            // for the flag is raised last.
            set
            {
                _isTrackingManagementListAllSelected = value;
                if (TrackingManagementList != null)
                {
                    foreach (Permission p in TrackingManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsTrackingManagementListAllSelected");
            }
        }

        private bool _isCustomerManagementListAllSelected = false;

        public bool IsCustomerManagementListAllSelected
        {
            get
            {
                return _isCustomerManagementListAllSelected;
            }
            // If CustomerManagementList is null, only the flag changes. Items are not updated
            // later when the list is assigned, because the list setter does not reapply the flag.
            set
            {
                _isCustomerManagementListAllSelected = value;
                if (CustomerManagementList != null)
                {
                    foreach (Permission p in CustomerManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsCustomerManagementListAllSelected");
            }
        }

        private bool _isFinancialManagementListAllSelected = false;

        public bool IsFinancialManagementListAllSelected
        {
            get
            {
                return _isFinancialManagementListAllSelected;
            }
            // Setting the same value again still rewrites every item, so it also re-syncs items
            // that were changed one by one.
            set
            {
                _isFinancialManagementListAllSelected = value;
                if (FinancialManagementList != null)
                {
                    foreach (Permission p in FinancialManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsFinancialManagementListAllSelected");
            }
        }

        private bool _isStatisticalReportListAllSelected = false;

        public bool IsStatisticalReportListAllSelected
        {
            get
            {
                return _isStatisticalReportListAllSelected;
            }
            // Same pattern for the statistical report group. DecidingChooseAll sets this flag to
            // true when every report item is already checked.
            set
            {
                _isStatisticalReportListAllSelected = value;
                if (StatisticalReportList != null)
                {
                    foreach (Permission p in StatisticalReportList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsStatisticalReportListAllSelected");
            }
        }

        private bool _isReportDictionaryManagementListAllSelected = false;

        public bool IsReportDictionaryManagementListAllSelected
        {
            get
            {
                return _isReportDictionaryManagementListAllSelected;
            }
            // Same cascade for the report dictionary group.
            set
            {
                _isReportDictionaryManagementListAllSelected = value;
                if (ReportDictionaryManagementList != null)
                {
                    foreach (Permission p in ReportDictionaryManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsReportDictionaryManagementListAllSelected");
            }
        }

        private bool _isWarehouseManagementListAllSelected = false;

        public bool IsWarehouseManagementListAllSelected
        {
            get
            {
                return _isWarehouseManagementListAllSelected;
            }
            // Same cascade for the warehouse group, which is the first group DecidingChooseAll
            // examines.
            set
            {
                _isWarehouseManagementListAllSelected = value;
                if (WarehouseManagementList != null)
                {
                    foreach (Permission p in WarehouseManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsWarehouseManagementListAllSelected");
            }
        }

        private bool _isCountryManagementListAllSelected = false;

        public bool IsCountryManagementListAllSelected
        {
            get
            {
                return _isCountryManagementListAllSelected;
            }
            // The loop runs over the CountryManagementList instance held at the moment the flag is
            // set.
            set
            {
                _isCountryManagementListAllSelected = value;
                if (CountryManagementList != null)
                {
                    foreach (Permission p in CountryManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsCountryManagementListAllSelected");
            }
        }
        private bool _isOrganizationManagementListAllSelected = false;

        public bool IsOrganizationManagementListAllSelected
        {
            get
            {
                return _isOrganizationManagementListAllSelected;
            }
            // Same cascade for every item of the organization group.
            set
            {
                _isOrganizationManagementListAllSelected = value;
                if (OrganizationManagementList != null)
                {
                    foreach (Permission p in OrganizationManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsOrganizationManagementListAllSelected");
            }
        }
        private bool _isProductChannelManagementListAllSelected = false;

        public bool IsProductChannelManagementListAllSelected
        {
            get
            {
                return _isProductChannelManagementListAllSelected;
            }
            // Same cascade for every item of the product channel group.
            set
            {
                _isProductChannelManagementListAllSelected = value;
                if (ProductChannelManagementList != null)
                {
                    foreach (Permission p in ProductChannelManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsProductChannelManagementListAllSelected");
            }
        }

        private bool _isUserManagementListAllSelected = false;

        public bool IsUserManagementListAllSelected
        {
            get
            {
                return _isUserManagementListAllSelected;
            }
            // Same cascade for the user group.
            set
            {
                _isUserManagementListAllSelected = value;
                if (UserManagementList != null)
                {
                    foreach (Permission p in UserManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsUserManagementListAllSelected");
            }
        }
        private bool _isRoleManagementListAllSelected = false;

        public bool IsRoleManagementListAllSelected
        {
            get
            {
                return _isRoleManagementListAllSelected;
            }
            // Same cascade for the role group, the last of the fourteen flags.
            set
            {
                _isRoleManagementListAllSelected = value;
                if (RoleManagementList != null)
                {
                    foreach (Permission p in RoleManagementList)
                    {
                        p.IsSelected = value;
                    }
                }

                RaisePropertyChanged("IsRoleManagementListAllSelected");
            }
        }


        /// <summary>
        /// The constructor only wires commands, and nothing loads until QueryCommand runs. Id must
        /// be set before then for the role's permissions to appear.
        /// </summary>
        public SettingPermissionsViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(Update);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// Runs from QueryCommand. When Id is set, each run replaces Data from the server,
        /// discarding checkbox changes made in the previous Data.
        /// </summary>
        private void Query()
        {
            //取得模块权限信息
            Result<Dictionary<string, Object>> result = DataRequest.Post<Dictionary<string, Object>>("/data/config/module", "", 60000, true);
            // The module configuration is handed over before the Id check, so it is set up even
            // when no role is loaded; in that case Data stays as it was.
            PermissionListUtil.InitPermissionListMap(result.Data);
            if(Id == null)
            {
                return;
            }
            //取得权限信息
            string sql = $@"
                                SELECT
                                 T .ID,
                                 T .PERMISSION
                                FROM
                                 T_ROLE T WHERE T.ID={ Id }";
            // Id is a long?, so the interpolated text is a plain number; for example, Id 5 gives
            // WHERE T.ID=5. The row's value is read under the upper-case key PERMISSION and passed
            // on as text.
            Dictionary<string, Object> row = DataRequest.QueryDictionary(sql);
            AnalysisData(row["PERMISSION"].ToString());
        }


       

        /// <summary>
        /// Replaces Data wholesale with the grouped permissions built from the stored text. The
        /// per-group collections and all-selected flags are not touched here.
        /// </summary>
        private void AnalysisData(string permission)
        {
            Data = PermissionListUtil.GetAllpermissionDic(permission);
        }

      

        /// <summary>
        /// Defines the JSON shape for Update. Json.NET writes the properties under their declared
        /// names, for example {"Id":5,"Data":"a,b"}.
        /// </summary>
        class IdDataPair<TId, T>
        {

            public IdDataPair(TId id, T data)
            {
                this.Id = id;
                this.Data = data;
            }
            public TId Id { get; set; }
            public T Data { get; set; }
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Update(Window win)
        {
            try
            {
                // GetPermission runs inside the try, so any exception while reading Data is shown
                // in a message box, the same as a failed post.
                var p = GetPermission();
                IdDataPair<long?, string> dic = new IdDataPair<long?, string>(Id, p);
                var jsonString = JsonConvert.SerializeObject(dic);
                Result<int?> res = DataRequest.Post<int?>("/role/update", jsonString, 60000, true);
                // Only the exact status "success" counts. On any other status, a failure message
                // is shown and the dialog stays open.
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Setting DialogResult on a window shown with ShowDialog closes the window and
                    // makes ShowDialog return true.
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

        /// <summary>
        /// For each of the fourteen group collections, counts the checked items and sets that
        /// group's all-selected flag to true when the count equals the collection size. It only
        /// ever sets flags to true and never clears them. An empty collection counts as fully
        /// checked because 0 equals 0. Every collection must be non-null, since foreach over a null
        /// list throws. Setting a flag also runs its setter, which writes true back to every item
        /// of that group.
        /// </summary>
        private void DecidingChooseAll()
        {
            int count = 0;
            foreach (Permission p in WarehouseManagementList)
            {
                if (p.IsSelected)
                {
                    count++;
                }
            }
            // For example, 3 of 3 checked sets the flag, while 2 of 3 leaves the flag at its
            // earlier value.
            if(count == WarehouseManagementList.Count)
            {
                IsWarehouseManagementListAllSelected = true;
            }

            int count1 = 0;
            foreach (Permission p in FinancialManagementList)
            {
                if (p.IsSelected)
                {
                    count1++;
                }
            }
            if (count1 == FinancialManagementList.Count)
            {
                IsFinancialManagementListAllSelected = true;
            }

            int count2 = 0;
            foreach (Permission p in CustomerManagementList)
            {
                if (p.IsSelected)
                {
                    count2++;
                }
            }
            if (count2 == CustomerManagementList.Count)
            {
                IsCustomerManagementListAllSelected = true;
            }

            int count3 = 0;
            foreach (Permission p in CountryManagementList)
            {
                if (p.IsSelected)
                {
                    count3++;
                }
            }
            if (count3 == CountryManagementList.Count)
            {
                IsCountryManagementListAllSelected = true;
            }

            int count4 = 0;
            foreach (Permission p in CustomerServiceList)
            {
                if (p.IsSelected)
                {
                    count4++;
                }
            }
            if (count4 == CustomerServiceList.Count)
            {
                IsCustomerServiceListAllSelected = true;
            }

            int count5 = 0;
            foreach (Permission p in PickupManagementList)
            {
                if (p.IsSelected)
                {
                    count5++;
                }
            }
            if (count5 == PickupManagementList.Count)
            {
                IsPickupManagementListAllSelected = true;
            }

            int count6 = 0;
            foreach (Permission p in TrackingManagementList)
            {
                if (p.IsSelected)
                {
                    count6++;
                }
            }
            if (count6 == TrackingManagementList.Count)
            {
                IsTrackingManagementListAllSelected = true;
            }

            int count7 = 0;
            foreach (Permission p in OperationManagementList)
            {
                if (p.IsSelected)
                {
                    count7++;
                }
            }
            if (count7 == OperationManagementList.Count)
            {
                IsOperationManagementListAllSelected = true;
            }
            // The same count-and-compare repeats for the remaining groups in this order:
            // organization, product channel, statistical report, report dictionary, user and role.
            int count8 = 0;
            foreach (Permission p in OrganizationManagementList)
            {
                if (p.IsSelected)
                {
                    count8++;
                }
            }
            if (count8 == OrganizationManagementList.Count)
            {
                IsOrganizationManagementListAllSelected = true;
            }
            int count9 = 0;
            foreach (Permission p in ProductChannelManagementList)
            {
                if (p.IsSelected)
                {
                    count9++;
                }
            }
            if (count9 == ProductChannelManagementList.Count)
            {
                IsProductChannelManagementListAllSelected = true;
            }
            int count10 = 0;
            foreach (Permission p in StatisticalReportList)
            {
                if (p.IsSelected)
                {
                    count10++;
                }
            }
            if (count10 == StatisticalReportList.Count)
            {
                IsStatisticalReportListAllSelected = true;
            }
            int count11 = 0;
            foreach (Permission p in ReportDictionaryManagementList)
            {
                if (p.IsSelected)
                {
                    count11++;
                }
            }
            if (count11 == ReportDictionaryManagementList.Count)
            {
                IsReportDictionaryManagementListAllSelected = true;
            }
            int count12 = 0;
            foreach (Permission p in UserManagementList)
            {
                if (p.IsSelected)
                {
                    count12++;
                }
            }
            if (count12 == UserManagementList.Count)
            {
                IsUserManagementListAllSelected = true;
            }
            int count13 = 0;
            foreach (Permission p in RoleManagementList)
            {
                if (p.IsSelected)
                {
                    count13++;
                }
            }
            if (count13 == RoleManagementList.Count)
            {
                IsRoleManagementListAllSelected = true;
            }

        }

        /// <summary>
        /// Walks every group in Data and every Permission within it, prepending a comma before each
        /// checked Name and then dropping the leading comma. For example, "a" checked in one group
        /// and "b" in another give ",a,b" and then "a,b". Order follows the dictionary's
        /// enumeration and each collection's order. A name checked in two groups appears twice.
        /// </summary>
        private String GetPermission()
        {
            var result = "";
            foreach (var dd in this.Data)
            {
                foreach (var p in dd.Value)
                {
                    if (p.IsSelected)
                    {
                        result = result + "," + p.Name;
                    }
                }
            }
            // The length test guards Substring(1), which would throw on an empty string. When
            // nothing is checked, the empty string is returned.
            if (result.Length == 0)
            {
                return result;
            }
            return result.Substring(1);
        }

        /// <summary>
        /// Setting DialogResult to false closes a window shown with ShowDialog without saving. On a
        /// window shown any other way, WPF throws InvalidOperationException.
        /// </summary>
        private void Cancel(Window win)
        {
            win.DialogResult = false;
        }

    }
}
