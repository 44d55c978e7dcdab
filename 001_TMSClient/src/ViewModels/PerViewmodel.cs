/*
 * Builds a three-tab tree of role permissions for a dialog, ticks the entries a stored role
 * already holds, and sends the ticked set back to the server. Query fills Data with Perm tabs.
 * Each tab holds children groups, and each group holds PermissionList entries that pair a
 * localized display name with a fixed alias. If Id has a value, the role's comma-separated
 * PERMISSION column is read and matching aliases are marked selected. Update walks the same tree,
 * joins the selected aliases with commas and posts them with Id. Id must be set before Query runs,
 * and Query must run before Update, or an empty permission string is sent.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// View model for the permission dialog. It holds the Data tree and the role Id and exposes
    /// three commands for the view to bind to.
    /// </summary>
    public class PerViewmodel : NotificationObject
    {
        /// <summary>
        /// Public backing field of Data. Writing it directly skips the Data change notification;
        /// only assignments through the property raise it.
        /// </summary>
        public ObservableCollection<Perm> _data;

        /// <summary>
        /// Role whose stored permissions are loaded. While it is null, Query builds the tree with
        /// every entry unselected and makes no database call.
        /// </summary>
        private long? _id;

        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// Update and Cancel take the hosting Window as the command parameter so they can set its
        /// DialogResult and close it.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public ObservableCollection<Perm> Data
        {
            set { this._data = value; RaisePropertyChanged("Data"); }
            get { return this._data; }
        }

        public long? Id
        {
            set { this._id = value; RaisePropertyChanged("Id"); }
            get { return this._id; }
        }

        public PerViewmodel()
        {
            // Data starts empty here, and AllPermission only appends to it and never clears it.
            // Each Query call therefore adds another three tabs after any already present.
            Data = new ObservableCollection<Perm>();
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(Update);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// Only delegates to AllPermission, which both builds the tree and applies the role's
        /// stored selection.
        /// </summary>
        private void Query()
        {
            AllPermission();
        }

        /// <summary>
        /// Every group is built the same way: one array of localized names and one array of
        /// aliases, paired by index. The loop runs over the names array, so an alias array shorter
        /// than it throws IndexOutOfRangeException, and extra aliases are ignored. The first tab
        /// holds eight groups of W_ aliases.
        /// </summary>
        private void AllPermission()
        {
            Perm p = new Perm();
            p.ChildrenData = new ObservableCollection<children>();
            p.TabName = Language.Get("Lang.Permission.Manager");
            children c1 = new children();
            c1.Name = Language.Get("Lang.Permission.Operating");
            c1.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc1 = new string[] { Language.Get("Lang.Permission.W_PreInbound").ToString(), Language.Get("Lang.Permission.W_Inbound").ToString(), Language.Get("Lang.Permission.W_Outbound").ToString(), Language.Get("Lang.Permission.W_SiteSend").ToString(), Language.Get("Lang.Permission.W_SiteReceive").ToString(), Language.Get("Lang.Permission.W_ScanConfig").ToString() };
            // The alias, not the display name, is what gets stored and compared. Saved permissions
            // therefore do not depend on the UI language, and these strings must stay equal to
            // those kept in T_ROLE.PERMISSION.
            string[] az1 = new string[] { "W_PreInbound", "W_Inbound", "W_Outbound", "W_SiteSend", "W_SiteReceive", "W_ScanConfig" };
            // For example, at t = 0 the entry shows the text looked up for
            // "Lang.Permission.W_PreInbound" and carries the alias "W_PreInbound".
            for (int t = 0; t < zc1.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc1[t].ToString();
                ss1.Alias = az1[t].ToString();

                c1.PermissionListData.Add(ss1);
            }
            // A group is added to its tab only after all of its entries have been filled in.
            p.ChildrenData.Add(c1);
            children c2 = new children();
            c2.Name = Language.Get("Lang.Permission.Configuration");
            c2.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc2 = new string[] { Language.Get("Lang.Permission.W_ExpressModel").ToString(), Language.Get("Lang.Permission.W_Des").ToString(), Language.Get("Lang.Permission.W_Price").ToString(), Language.Get("Lang.Permission.W_SortingRule").ToString(), Language.Get("Lang.Permission.W_ServiceProvider").ToString(), Language.Get("Lang.Permission.W_ServiceType").ToString(), Language.Get("Lang.Permission.W_WaybillNum").ToString() };
            string[] az2 = new string[] { "W_ExpressModel", "W_Des", "W_Price", "W_SortingRule", "W_ServiceProvider", "W_ServiceType", "W_WaybillNum" };
            for (int t = 0; t < zc2.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc2[t].ToString();
                ss1.Alias = az2[t].ToString();

                c2.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c2);
            children c3 = new children();
            c3.Name = Language.Get("Lang.Permission.ClientService");
            c3.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc3 = new string[] { Language.Get("Lang.Permission.W_Order").ToString(), Language.Get("Lang.Permission.W_OrderPre").ToString(), Language.Get("Lang.Permission.W_OrderForwarding").ToString(), Language.Get("Lang.Permission.W_OrderTracking").ToString(), Language.Get("Lang.Permission.W_TrackingConfig").ToString(), Language.Get("Lang.Permission.W_TrackingMap").ToString(), Language.Get("Lang.Permission.W_OrderIntercept").ToString(), Language.Get("Lang.Permission.W_OrderPickup").ToString() };
            string[] az3 = new string[] { "W_Order", "W_OrderPre", "W_OrderForwarding", "W_OrderTracking", "W_TrackingConfig", "W_TrackingMap", "W_OrderIntercept", "W_OrderPickup" };
            for (int t = 0; t < zc3.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc3[t].ToString();
                ss1.Alias = az3[t].ToString();

                c3.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c3);
            children c4 = new children();
            c4.Name = Language.Get("Lang.Permission.ClientManager");
            c4.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc4 = new string[] { Language.Get("Lang.Permission.W_ClientAuditing").ToString(), Language.Get("Lang.Permission.W_ClientManage").ToString(), Language.Get("Lang.Permission.W_ClientBalance").ToString(), Language.Get("Lang.Permission.W_ClientDiscount").ToString() };
            string[] az4 = new string[] { "W_ClientAuditing", "W_ClientManage", "W_ClientBalance", "W_ClientDiscount" };
            for (int t = 0; t < zc4.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc4[t].ToString();
                ss1.Alias = az4[t].ToString();

                c4.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c4);
            children c5 = new children();
            c5.Name = Language.Get("Lang.Permission.FinanceManager");
            c5.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc5 = new string[] { Language.Get("Lang.Permission.W_ClientBill").ToString(), Language.Get("Lang.Permission.W_BillManage").ToString(), Language.Get("Lang.Permission.W_Withhold").ToString(), Language.Get("Lang.Permission.W_Compensation").ToString(), Language.Get("Lang.Permission.W_Cost").ToString(), Language.Get("Lang.Permission.W_ServiceProviderBill").ToString(), Language.Get("Lang.Permission.W_ServiceProviderPayment").ToString() };
            string[] az5 = new string[] { "W_ClientBill", "W_BillManage", "W_Withhold", "W_Compensation", "W_Cost", "W_ServiceProviderBill", "W_ServiceProviderPayment" };
            for (int t = 0; t < zc5.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc5[t].ToString();
                ss1.Alias = az5[t].ToString();

                c5.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c5);
            children c6 = new children();
            c6.Name = Language.Get("Lang.Permission.SystemManager");
            c6.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc6 = new string[] { Language.Get("Lang.Permission.W_Organization").ToString(), Language.Get("Lang.Permission.W_User").ToString(), Language.Get("Lang.Permission.W_Role").ToString(), Language.Get("Lang.Permission.W_TrackingStatusConfig").ToString(), Language.Get("Lang.Permission.W_ExchangeRate").ToString(), Language.Get("Lang.Permission.W_LabelConfig").ToString(), Language.Get("Lang.Permission.W_SystemTool").ToString() };
            string[] az6 = new string[] { "W_Organization", "W_User", "W_Role", "W_TrackingStatusConfig", "W_ExchangeRate", "W_LabelConfig", "W_SystemTool" };
            for (int t = 0; t < zc6.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc6[t].ToString();
                ss1.Alias = az6[t].ToString();

                c6.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c6);
            children c7 = new children();
            c7.Name = Language.Get("Lang.Permission.ReportManager");
            c7.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zc7 = new string[] { Language.Get("Lang.Permission.W_Report").ToString() };
            string[] az7 = new string[] { "W_Report" };
            for (int t = 0; t < zc7.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc7[t].ToString();
                ss1.Alias = az7[t].ToString();

                c7.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c7);
            children c8 = new children();
            c8.Name = Language.Get("Lang.Permission.SpecialPermission");
            c8.PermissionListData = new ObservableCollection<PermissionList>();
            // Language.Get results are stored here without ToString, so they are already strings;
            // the ToString calls in the other groups produce the same values.
            string[] zc8 = new string[] { Language.Get("Lang.Permission.W_OrderDelete"), Language.Get("Lang.Permission.W_MainWaybill")};
            string[] az8 = new string[] { "W_OrderDelete", "W_MainWaybill" };
            for (int t = 0; t < zc8.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zc8[t].ToString();
                ss1.Alias = az8[t].ToString();

                c8.PermissionListData.Add(ss1);
            }
            p.ChildrenData.Add(c8);
            // The finished first tab is appended to Data, which raises one collection-change
            // notification for the whole tab.
            Data.Add(p);

            // Second tab, with R_ aliases in six groups. It reuses the group caption keys of the
            // first tab, so the same group names appear under both tabs.
            Perm pr = new Perm();
            pr.ChildrenData = new ObservableCollection<children>();
            pr.TabName = Language.Get("Lang.Permission.ReadOnly");
            children cr = new children();
            cr.Name = Language.Get("Lang.Permission.Operating");
            cr.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc1 = new string[] { Language.Get("Lang.Permission.R_MainWaybill"), Language.Get("Lang.Permission.R_SiteForwarding") };
            string[] rz1 = new string[] { "R_MainWaybill", "R_SiteForwarding" };
            for (int t = 0; t < zrc1.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc1[t].ToString();
                ss1.Alias = rz1[t].ToString();

                cr.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr);
            children cr1 = new children();
            cr1.Name = Language.Get("Lang.Permission.Configuration");
            cr1.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc2 = new string[] { Language.Get("Lang.Permission.R_ExpressModel"), Language.Get("Lang.Permission.R_Des"), Language.Get("Lang.Permission.R_Price"), Language.Get("Lang.Permission.R_SortingRule"), Language.Get("Lang.Permission.R_ServiceProvider"), Language.Get("Lang.Permission.R_ServiceType"), Language.Get("Lang.Permission.R_WaybillNum") };
            string[] rz2 = new string[] { "R_ExpressModel", "R_Des", "R_Price", "R_SortingRule", "R_ServiceProvider", "R_ServiceType", "R_WaybillNum" };
            for (int t = 0; t < zrc2.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc2[t].ToString();
                ss1.Alias = rz2[t].ToString();

                cr1.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr1);
            children cr2 = new children();
            cr2.Name = Language.Get("Lang.Permission.ClientService");
            cr2.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc3 = new string[] { Language.Get("Lang.Permission.R_Order"), Language.Get("Lang.Permission.R_OrderPre"), Language.Get("Lang.Permission.R_OrderForwarding"), Language.Get("Lang.Permission.R_OrderTracking"), Language.Get("Lang.Permission.R_TrackingConfig"), Language.Get("Lang.Permission.R_TrackingMap"), Language.Get("Lang.Permission.R_OrderIntercept"), Language.Get("Lang.Permission.R_OrderPickup") };
            string[] rz3 = new string[] { "R_Order", "R_OrderPre", "R_OrderForwarding", "R_OrderTracking", "R_TrackingConfig", "R_TrackingMap", "R_OrderIntercept", "R_OrderPickup" };
            for (int t = 0; t < zrc3.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc3[t].ToString();
                ss1.Alias = rz3[t].ToString();

                cr2.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr2);
            children cr3 = new children();
            cr3.Name = Language.Get("Lang.Permission.ClientManager");
            cr3.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc4 = new string[] { Language.Get("Lang.Permission.R_ClientAuditing"), Language.Get("Lang.Permission.R_Client") };
            string[] rz4 = new string[] { "R_ClientAuditing", "R_Client" };
            for (int t = 0; t < zrc4.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc4[t].ToString();
                ss1.Alias = rz4[t].ToString();

                cr3.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr3);
            children cr4 = new children();
            cr4.Name = Language.Get("Lang.Permission.FinanceManager");
            cr4.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc5 = new string[] { Language.Get("Lang.Permission.R_ClientBill"), Language.Get("Lang.Permission.R_Withhold"), Language.Get("Lang.Permission.R_Compensation"), Language.Get("Lang.Permission.R_Cost"), Language.Get("Lang.Permission.R_ServiceProviderBill"), Language.Get("Lang.Permission.R_ServiceProviderPayment") };
            string[] rz5 = new string[] { "R_ClientBill", "R_Withhold", "R_Compensation", "R_Cost", "R_ServiceProviderBill", "R_ServiceProviderPayment" };
            for (int t = 0; t < zrc5.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc5[t].ToString();
                ss1.Alias = rz5[t].ToString();

                cr4.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr4);
            children cr5 = new children();
            cr5.Name = Language.Get("Lang.Permission.SystemManager");
            cr5.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zrc6 = new string[] { Language.Get("Lang.Permission.R_AutoTrackingConfig"), Language.Get("Lang.Permission.R_TrackingStatusConfig"), Language.Get("Lang.Permission.R_ExchangeRate"), Language.Get("Lang.Permission.R_LabelConfig"), Language.Get("Lang.Permission.R_User") };
            string[] rz6 = new string[] { "R_AutoTrackingConfig", "R_TrackingStatusConfig", "R_ExchangeRate", "R_LabelConfig", "R_User" };
            for (int t = 0; t < zrc6.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zrc6[t].ToString();
                ss1.Alias = rz6[t].ToString();

                cr5.PermissionListData.Add(ss1);
            }
            pr.ChildrenData.Add(cr5);
            Data.Add(pr);

            // Third tab, with a single group whose Name is never set, so its caption stays null.
            // It holds the Q_ aliases.
            Perm ps = new Perm();
            ps.ChildrenData = new ObservableCollection<children>();
            ps.TabName = Language.Get("Lang.Permission.Restrictive");
            children cs = new children();
            cs.PermissionListData = new ObservableCollection<PermissionList>();
            string[] zs7 = new string[] { Language.Get("Lang.Permission.Q_Order"), Language.Get("Lang.Permission.Q_Client"), Language.Get("Lang.Permission.Q_Bill"), Language.Get("Lang.Permission.Q_User"), Language.Get("Lang.ChangeOrder") };
            // The last entry takes its display text from "Lang.ChangeOrder", but its alias
            // "Q_ChangeOrder" is what is saved and matched.
            string[] as7 = new string[] { "Q_Order", "Q_Client", "Q_Bill", "Q_User", "Q_ChangeOrder" };
            for (int t = 0; t < zs7.Length; t++)
            {
                PermissionList ss1 = new PermissionList();
                ss1.Name = zs7[t].ToString();
                ss1.Alias = as7[t].ToString();

                cs.PermissionListData.Add(ss1);
            }
            ps.ChildrenData.Add(cs);
            Data.Add(ps);

            // With no Id there is nothing to load, and the tree stays fully unselected.
            if (!Id.HasValue) return;
            // Id is interpolated into the query as a number, and the statement reads one role's ID
            // and PERMISSION columns.
            string sql = $@"
                                SELECT
                                 T .ID,
                                 T .PERMISSION
                                FROM
                                 T_ROLE T WHERE T.ID={Id}";
            Dictionary<string, object> d = DataRequest.QueryDictionary(sql);
            // The Dictionary indexer throws KeyNotFoundException if no "PERMISSION" key came back.
            // For example, a stored value "W_Inbound,R_User" splits into "W_Inbound" and "R_User".
            // Matching is exact and case-sensitive, so a space after a comma stops that alias from
            // matching.
            string[] pr1 = d["PERMISSION"].ToString().Split(',');
            // Four nested loops run over tab, group, entry and stored alias, so the work is the
            // number of entries times the number of stored aliases. A match only sets IsSelected
            // to true and never clears it, so repeated aliases do no harm and unknown aliases are
            // skipped.
            for (int i = 0; i < Data.Count; i++)
            {
                for (int j = 0; j < Data[i].ChildrenData.Count; j++)
                {
                    for (int k = 0; k < Data[i].ChildrenData[j].PermissionListData.Count; k++)
                    {
                        for (int m = 0; m < pr1.Length; m++)
                        {
                            if (Data[i].ChildrenData[j].PermissionListData[k].Alias == pr1[m].ToString())
                            {
                                Data[i].ChildrenData[j].PermissionListData[k].IsSelected = true;
                            }
                        }
                    }
                }
            }
            string da = ObjToJSON(Data);
        }

        /// <summary>
        /// Serializes obj with DataContractJsonSerializer, built for its runtime type rather than
        /// the declared object type, and returns the JSON text.
        /// </summary>
        protected string ObjToJSON(object obj)
        {
            //将对象序列化为JSON格式  
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());

            //序列化之后的输出  
            Stream ms = new MemoryStream();
            serializer.WriteObject(ms, obj);
            // The stream has to be rewound after writing. Otherwise the reader would start at the
            // end, and ReadToEnd would return an empty string.
            ms.Position = 0;
            // StreamReader defaults to UTF-8, which matches the encoding the JSON serializer
            // writes.
            StreamReader reader = new StreamReader(ms);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Sends the current selection for this role. Every error ends in a message box, and the
        /// window closes only on a "success" status.
        /// </summary>
        public void Update(Window win)
        {
            try
            {
                string pr = GetPermission();
                // The anonymous object serializes to {"Id":…,"Permission":"…"}, and Id is written
                // as null when it has no value.
                var item1 = new { Id = Id, Permission = pr };
                string post = JsonConvert.SerializeObject(item1);
                // Passes the JSON body to the "/role/update" endpoint together with 60000 and
                // true.
                Result<int?> result = DataRequest.Post<int?>("/role/update", post, 60000, true);
                // Only the exact status string "success" counts. Any other status shows the
                // failure message and leaves the window open so the user can retry.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Setting DialogResult closes a window shown with ShowDialog and hands true
                    // back to the caller. WPF throws InvalidOperationException if the window was
                    // not opened as a dialog.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while building or posting is shown as its message, and the
                // dialog stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Produces the comma-separated alias list that AllPermission splits when loading, in tree
        /// order rather than the order the user ticked entries.
        /// </summary>
        private string GetPermission()
        {
            string Permission = "";
            for (int i = 0; i < Data.Count; i++)
            {
                for (int j = 0; j < Data[i].ChildrenData.Count; j++)
                {
                    for (int k = 0; k < Data[i].ChildrenData[j].PermissionListData.Count; k++)
                    {
                        if (Data[i].ChildrenData[j].PermissionListData[k].IsSelected)
                        {
                            // Each selected alias is prefixed with a comma. For example, ticking
                            // W_Inbound and then R_User builds ",W_Inbound,R_User".
                            Permission += "," + Data[i].ChildrenData[j].PermissionListData[k].Alias;
                        }
                    }
                }
            }
            // An empty string has to return before Substring(1), which would throw
            // ArgumentOutOfRangeException on a zero-length string.
            if ((Permission.Length == 0)) return Permission;
            // Drops the leading comma, so ",W_Inbound,R_User" becomes "W_Inbound,R_User".
            return Permission.Substring(1);

        }

        private void Cancel(Window win)
        {
            // Closes the dialog with a false result without sending anything. Ticks made in Data
            // are left as they are.
            win.DialogResult = false;
        }
    }

    /// <summary>
    /// One tab of the tree: a caption in TabName and the permission groups shown under it.
    /// </summary>
    public class Perm : NotificationObject
    {
        private String _tabName;

        public String TabName
        {
            set { this._tabName = value; RaisePropertyChanged("TabName"); }
            get { return this._tabName; }
        }

        /// <summary>
        /// Public backing field. Writing it directly skips the ChildrenData change notification.
        /// </summary>
        public ObservableCollection<children> _childrenData;

        public ObservableCollection<children> ChildrenData
        {
            set { this._childrenData = value; RaisePropertyChanged("ChildrenData"); }
            get { return this._childrenData; }
        }
    }

    /// <summary>
    /// One named group of permission entries inside a tab. In the third tab its Name is left null.
    /// </summary>
    public class children : NotificationObject
    {
        private String _name;

        public String Name
        {
            set { this._name = value; RaisePropertyChanged("Name"); }
            get { return this._name; }
        }

        /// <summary>
        /// Public backing field. Writing it directly skips the PermissionListData change
        /// notification.
        /// </summary>
        public ObservableCollection<PermissionList> _PermissionListData;

        public ObservableCollection<PermissionList> PermissionListData
        {
            set { this._PermissionListData = value; RaisePropertyChanged("PermissionListData"); }
            get { return this._PermissionListData; }
        }
    }

    /// <summary>
    /// One selectable permission. Name is the text shown, Alias is the value that is stored and
    /// matched, and IsSelected is the tick that GetPermission reads.
    /// </summary>
    public class PermissionList : NotificationObject
    {
        private string _name;

        public string Name
        {
            set { this._name = value; RaisePropertyChanged("Name"); }
            get { return this._name; }
        }

        private string _alias;

        public bool IsSelected
        {
            // Raises the change notification on every assignment, even when the value is
            // unchanged.
            set { this._isSelected = value; RaisePropertyChanged("IsSelected"); }
            get { return this._isSelected; }
        }

        /// <summary>
        /// Starts false, so a freshly built entry stays unticked until AllPermission finds its
        /// alias in the stored list.
        /// </summary>
        private bool _isSelected = false;

        /// <summary>
        /// Compared exactly against the split PERMISSION values and concatenated directly into the
        /// saved string. An alias containing a comma would be split apart on the next load.
        /// </summary>
        public string Alias
        {
            set { this._alias = value; RaisePropertyChanged("Alias"); }
            get { return this._alias; }
        }
    }
}
