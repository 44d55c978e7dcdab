/*
 * Hosts the application's pages as tabs inside a custom-chrome window and builds the side menu
 * from the signed-in user's permission codes. When a menu entry is clicked, a tab view model is
 * built with a Frame that navigates to the entry's page. If a tab for that page is already open,
 * that tab is activated instead; otherwise the new tab is added and the oldest tabs are dropped
 * while the header row is too full. Every tab is kept in one ObservableCollection, which becomes
 * the TabControl's source on Loaded. Its CollectionChanged handler recomputes each tab's
 * close-left/right/other flags, and every close path ends in TryOpenIndex, so emptying the
 * collection reopens the index page. Selection changes record the current and previous tab so a
 * command can switch back.
 */
using Controls.Models;
using Controls.ViewModels;
using Microsoft.Practices.Prism.Commands;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Web.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using TMS.Client.ViewModels;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Backs the window's own maximized flag, which btnWinMax_Click toggles and which is
        /// separate from WindowState; it defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsMaximizedProperty =
           DependencyProperty.Register("IsMaximized", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));
        /// <summary>
        /// Tab list bound as the TabControl's ItemsSource in Window_Loaded; every add or remove
        /// raises TabCollectionChanged, which rewrites the close flags of all tabs.
        /// </summary>
        private ObservableCollection<MainTabItemViewModel> collection;
        /// <summary>
        /// Header panel captured by HeaderPanel_Loaded; while it is still null, NemuClick skips the
        /// tab-width trimming.
        /// </summary>
        TabPanel TabPanel;

        /// <summary>
        /// Previously selected tab, set from RemovedItems in tabControl_SelectionChanged and
        /// reactivated by ChangeActiveTab.
        /// </summary>
        private MainTabItemViewModel LastItem;
        /// <summary>
        /// Most recently selected tab, set from AddedItems in tabControl_SelectionChanged;
        /// ChangeActiveTab only acts once this is non-null.
        /// </summary>
        private MainTabItemViewModel CurrentItem;

        /// <summary>
        /// Plain field with no change notification, so bindings only see the value present when the
        /// DataContext is assigned in the constructor.
        /// </summary>
        private string _loginUserName;
        public string LoginUserName
        {
            get { return _loginUserName; }
            set { _loginUserName = value; }
        }

        /// <summary>
        /// Passed to every menu item created in mainMenu_Loaded, so it must exist before the menu
        /// loads; the constructor creates it.
        /// </summary>
        public DelegateCommand<MainMenuItemModel> NemuClickCommand { get; private set; }
        public DelegateCommand CloseActiveTabCommand { get; private set; }
        public DelegateCommand ChangeActiveTabCommand { get; private set; }
        public DelegateCommand SignOutClickCommand { get; private set; }

        /// <summary>
        /// Window bounds saved when the custom maximize is switched on and restored when it is
        /// switched off.
        /// </summary>
        public Rect NormalSize;

        public MainWindow()
        {
            LoginUserName = TMS.Client.Utils.Environmental.Name;
            // The handler is attached before any tab is added, so even the first tab, opened by
            // TryOpenIndex, gets its close flags set.
            collection = new ObservableCollection<MainTabItemViewModel>();
            collection.CollectionChanged += TabCollectionChanged;
            InitializeComponent();
            NemuClickCommand = new DelegateCommand<MainMenuItemModel>(NemuClick);
            CloseActiveTabCommand = new DelegateCommand(CloseActiveTab);
            ChangeActiveTabCommand = new DelegateCommand(ChangeActiveTab);
            SignOutClickCommand = new DelegateCommand(BtnLogoutClick);
            // The window is its own binding source, so the XAML binds to the commands and
            // properties above; the commands are created just before this assignment so they are
            // non-null when bindings resolve.
            this.DataContext = this;

            // Started here and stopped in MainWindow_OnClosed.
            SizeCountingHelper.Start();
            // 电子秤串口按保存的设置打开
            ElectronicBalanceSerialPort.Init();
        }

        public bool IsMaximized
        {
            get { return (bool)GetValue(IsMaximizedProperty); }
            set { SetValue(IsMaximizedProperty, value); }
        }
        /// <summary>
        /// 菜单点击
        /// </summary>
        /// <param name="arg"></param>
        private void NemuClick(MainMenuItemModel arg)
        {
            //整理已有窗口
            MainTabItemViewModel newItem = new MainTabItemViewModel();
            // The new tab is fully built, commands included, before the duplicate check; if a tab
            // for the same page already exists, this object is simply discarded.
            newItem.IsActive = true;
            newItem.Data = arg;
            // The Frame loads the menu entry's Page string as a relative or absolute URI, and its
            // navigation bar is hidden so the tab shows only the page.
            newItem.Frame = new Frame()
            {
                Source = new Uri(newItem.Data.Page, UriKind.RelativeOrAbsolute),
                Margin = new Thickness(.0, .0, .0, .0),
                NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden
            };
            // Each close command receives the tab's MainMenuItemModel; the handlers then find tabs
            // by Title or Page.
            newItem.CloseCommand = new DelegateCommand<MainMenuItemModel>(TabClose);
            newItem.CloseAllCommand = new DelegateCommand<MainMenuItemModel>(TabCloseAll);
            newItem.CloseOtherCommand = new DelegateCommand<MainMenuItemModel>(TabCloseOther);
            newItem.CloseLeftCommand = new DelegateCommand<MainMenuItemModel>(TabCloseLeft);
            newItem.CloseRightCommand = new DelegateCommand<MainMenuItemModel>(TabCloseRight);

            //如果已存在相同标签则激活
            foreach (var item in collection)
            {
                // Tabs are matched by exact Page string, so opening the same page twice activates
                // the existing tab and returns before any add or trimming.
                if (newItem.Data.Page.Equals(item.Data.Page))
                {
                    item.IsActive = true;
                    return;
                }
            }
            //添加新的标签
            collection.Add(newItem);

            //关闭防止挤爆标签栏
            if (TabPanel != null)
            {
                // Sums the rendered widths of the header's TabItems and, while the sum reaches the
                // panel width less 200, removes the first (oldest) tab and sums again. Example:
                // with a panel 1000 wide the limit is 800, and six tabs of 150 each give 900, so
                // the first tab is removed.
                do
                {
                    //计算总长度
                    var collection = TabPanel.Children;
                    double total = 0;
                    foreach (var obj in collection)
                    {
                        var item = obj as TabItem;
                        // Children that are not TabItems add no width to the sum.
                        if (item == null)
                        {
                            continue;
                        }
                        total += item.ActualWidth;
                    }
                    //实际渲染长度大于标签栏长度 关闭第一个
                    if (total >= TabPanel.ActualWidth - 200 && this.collection.Count > 1)
                    {
                        //标签栏已经满了关闭第一个
                        this.collection.RemoveAt(0);
                        // Goes back to the top of the loop to sum the widths again after a
                        // removal.
                        continue;
                    }
                    break;
                } while (true);
            }
        }

        private void mainMenu_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty or whitespace permission string leaves the menu's ItemsSource unset, so no
            // groups are shown.
            if (String.IsNullOrWhiteSpace(TMS.Client.Utils.Environmental.Permission))
            {
            }
            else
            {
                // Codes are split on commas with no trimming, and each comparison below is exact
                // and case-sensitive. For example, "W_Order, R_Price" yields " R_Price", which
                // matches no rule.
                var arr = TMS.Client.Utils.Environmental.Permission.Split(',');
                // Seven fixed groups are created up front; a group only reaches the menu if at
                // least one code added an entry to it.
                var menu0 = new MainMenuViewModel()
                {
                    Title = "操作管理",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/caozuo.png"
                };
                menu0.Children = new ObservableCollection<MainMenuItemViewModel>();
                var menu1 = new MainMenuViewModel()
                {
                    Title = "线路渠道管理",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/xianlu.png"
                };
                menu1.Children = new ObservableCollection<MainMenuItemViewModel>();

                var menu2 = new MainMenuViewModel()
                {
                    Title = "客户服务",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/kefu.png"
                };
                menu2.Children = new ObservableCollection<MainMenuItemViewModel>();

                var menu3 = new MainMenuViewModel()
                {
                    Title = "客户管理",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/kehu.png"
                };
                menu3.Children = new ObservableCollection<MainMenuItemViewModel>();
                var menu4 = new MainMenuViewModel()
                {
                    Title = "财务管理",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/caiwu.png"
                };
                menu4.Children = new ObservableCollection<MainMenuItemViewModel>();

                var menu5 = new MainMenuViewModel()
                {
                    Title = "统计报表",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/baobiao.png"
                };
                menu5.Children = new ObservableCollection<MainMenuItemViewModel>();
                var menu6 = new MainMenuViewModel()
                {
                    Title = "系统管理",
                    Icon = "/TMS.Client;component/Resources/Images/Icon2/xitong.png"
                };
                menu6.Children = new ObservableCollection<MainMenuItemViewModel>();

                // Each numN string collects the codes that matched group N; it is only tested for
                // emptiness when the groups are assembled.
                var num0 = string.Empty;
                var num1 = string.Empty;
                var num2 = string.Empty;
                var num3 = string.Empty;
                var num4 = string.Empty;
                var num5 = string.Empty;
                var num6 = string.Empty;
                // Every code is tested against every rule, so one code can add several entries.
                // For example, R_Client adds three customer entries, and W_Outbound and
                // R_MainWaybill both add the same checkout-list page. Entries with the same page
                // are removed later by DiscountM.
                foreach (var item in arr)
                {
                    if (item.ToString() == "W_PreInbound") { menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("入库扫描", "/Views/OM/OrderInboundScanPage.xaml"), NemuClickCommand)); num0 += item.ToString(); };
                    if (item.ToString() == "W_Inbound") { menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("一票多件", "/Views/OM/OrderInputPage.xaml"), NemuClickCommand)); num0 += item.ToString(); };
                    // W_Outbound adds two entries at once: the checkout scan page and the checkout
                    // list page.
                    if (item.ToString() == "W_Outbound") { menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("出货扫描", "/Views/OM/OrderCheckOutPage.xaml"), NemuClickCommand)); menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("出货总单", "/Views/OM/OrderCheckOutListPage.xaml"), NemuClickCommand)); num0 += item.ToString(); };
                    if (item.ToString() == "R_MainWaybill") { menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("出货总单", "/Views/OM/OrderCheckOutListPage.xaml"), NemuClickCommand)); num0 += item.ToString(); };
                    // Any of the three site codes adds the same site-forwarding entry; if several
                    // are granted it is added once per code and deduplicated afterwards.
                    if (item.ToString() == "W_SiteSend" || item.ToString() == "W_SiteReceive" || item.ToString() == "R_SiteForwarding") { menu0.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("站点转发", "/Views/OM/SiteForwardingPage.xaml"), NemuClickCommand)); num0 += item.ToString(); }
                    if (item.ToString() == "W_ExpressModel" || item.ToString() == "R_ExpressModel") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("线路渠道设置", "/Views/LC/ExpressModelListPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_Des" || item.ToString() == "R_Des") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("目的地管理", "/Views/LC/DestinationManagementPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_Price" || item.ToString() == "R_Price") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("价格表管理", "/Views/LC/PriceListManagementPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_SortingRule" || item.ToString() == "R_SortingRule") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("智能分拣", "/Views/LC/IntelligentSortingPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_ServiceProvider" || item.ToString() == "R_ServiceProvider") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("服务商管理", "/Views/LC/ServiceProviderManagementPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_ServiceType" || item.ToString() == "R_ServiceType") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("服务方式管理", "/Views/LC/ServiceTypeManagementPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }
                    if (item.ToString() == "W_WaybillNum" || item.ToString() == "R_WaybillNum") { menu1.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("运单号管理", "/Views/LC/WaybillNumberManagementPage.xaml"), NemuClickCommand)); num1 += item.ToString(); }

                    if (item.ToString() == "W_OrderPre" || item.ToString() == "R_OrderPre") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("预录单管理", "/Views/CS/PreRecordManagementPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_Order" || item.ToString() == "R_Order") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("订单管理", "/Views/CS/OrderManagementPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_OrderForwarding" || item.ToString() == "R_OrderForwarding") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("订单转发", "/Views/CS/OrderTransferPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_OrderTracking" || item.ToString() == "R_OrderTracking") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("订单轨迹管理", "/Views/CS/OrderTrackManagementPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_TrackingConfig" || item.ToString() == "R_TrackingConfig") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("轨迹设置", "/Views/CS/TrackSettingPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_TrackingMap" || item.ToString() == "R_TrackingMap") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("轨迹映射", "/Views/CS/TrackMappingPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_OrderIntercept" || item.ToString() == "R_OrderIntercept") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("截单管理", "/Views/CS/OrderCancelManagePage.xaml"), NemuClickCommand)); num2 += item.ToString(); }
                    if (item.ToString() == "W_OrderPickup" || item.ToString() == "R_OrderPickup") { menu2.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("提货服务", "/Views/CS/PickupPage.xaml"), NemuClickCommand)); num2 += item.ToString(); }

                    if (item.ToString() == "W_ClientAuditing" || item.ToString() == "R_ClientAuditing") { menu3.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("客户注册审核", "/Views/CM/CustomerRegistrationReviewPage.xaml"), NemuClickCommand)); num3 += item.ToString(); }
                    if (item.ToString() == "W_ClientManage" || item.ToString() == "R_Client") { menu3.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("客户资料管理", "/Views/CM/CustomerDataManagementListPage.xaml"), NemuClickCommand)); num3 += item.ToString(); }
                    // Any one of three codes adds the balance page; R_Client also satisfies the
                    // two rules next to this one.
                    if (item.ToString() == "W_ClientBalance" || item.ToString() == "ClientCredit" || item.ToString() == "R_Client") { menu3.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("客户费用管理", "/Views/CM/CustomerBalanceInquiryPage.xaml"), NemuClickCommand)); num3 += item.ToString(); }
                    if (item.ToString() == "W_ClientDiscount" || item.ToString() == "R_Client") { menu3.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("客户折扣管理", "/Views/CM/CustomerDiscountManagementPage.xaml"), NemuClickCommand)); num3 += item.ToString(); }

                    if (item.ToString() == "W_ClientBill" || item.ToString() == "R_ClientBill") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("生成账单", "/Views/FM/BillGeneratePage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_BillManage" || item.ToString() == "R_ClientBill") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("账单管理", "/Views/FM/BillInquiryPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_Withhold" || item.ToString() == "R_Withhold") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("代扣", "/Views/FM/ChargebackPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_Compensation" || item.ToString() == "R_Compensation") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("赔款", "/Views/FM/IndemnityPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_Cost" || item.ToString() == "R_Cost") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("成本查询", "/Views/FM/CostInquiryPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_ServiceProviderBill" || item.ToString() == "R_ServiceProviderBill") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("服务商账单", "/Views/FM/ServiceProviderBillPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }
                    if (item.ToString() == "W_ServiceProviderPayment" || item.ToString() == "R_ServiceProviderPayment") { menu4.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("服务商付款", "/Views/FM/ServiceProviderBillChargebackPage.xaml"), NemuClickCommand)); num4 += item.ToString(); }

                    // W_Report alone adds three report pages to the statistics group.
                    if (item.ToString() == "W_Report") { menu5.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("报表内容", "/Views/RPT/ReportRunPage.xaml"), NemuClickCommand)); menu5.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("报表设置", "/Views/RPT/ReportManagementPage.xaml"), NemuClickCommand)); menu5.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("字典设置", "/Views/RPT/ReportDictionaryPage.xaml"), NemuClickCommand)); num5 += item.ToString(); }

                    if (item.ToString() == "W_Organization") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("组织机构", "/Views/CF/OrganizationListPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                    if (item.ToString() == "W_User" || item.ToString() == "R_User") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("用户管理", "/Views/CF/UserManagementListPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                    if (item.ToString() == "W_Role") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("角色权限", "/Views/CF/RolePermissionsListPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                    // Any of six configuration codes opens the same system-settings page.
                    if (item.ToString() == "W_AutoTrackingConfig" || item.ToString() == "W_TrackingStatusConfig" || item.ToString() == "W_ExchangeRate" || item.ToString() == "R_AutoTrackingConfig" || item.ToString() == "R_TrackingStatusConfig" || item.ToString() == "R_ExchangeRate") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("系统设置", "/Views/CF/SystemSettingPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                    if (item.ToString() == "W_LabelConfig" || item.ToString() == "R_LabelConfig") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("标签管理", "/Views/CF/LabelManagementPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                    if (item.ToString() == "W_SystemTool") { menu6.Children.Add(new MainMenuItemViewModel(new MainMenuItemModel("系统工具", "/Views/CF/ToolsPage.xaml"), NemuClickCommand)); num6 += item.ToString(); }
                }
                // Groups are added in a fixed order, and each one is first deduplicated by page
                // through DiscountM.
                var ems = new ObservableCollection<MainMenuViewModel>();
                if (!(string.IsNullOrEmpty(num0))) { ems.Add(DiscountM(menu0)); }
                if (!(string.IsNullOrEmpty(num1))) { ems.Add(DiscountM(menu1)); }
                if (!(string.IsNullOrEmpty(num2))) { ems.Add(DiscountM(menu2)); }
                if (!(string.IsNullOrEmpty(num3))) { ems.Add(DiscountM(menu3)); }
                if (!(string.IsNullOrEmpty(num4))) { ems.Add(DiscountM(menu4)); }
                if (!(string.IsNullOrEmpty(num5))) { ems.Add(DiscountM(menu5)); }
                if (!(string.IsNullOrEmpty(num6))) { ems.Add(DiscountM(menu6)); }
                ((ItemsControl)mainMenu).ItemsSource = ems;
            }
        }

        private void btnWinMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void btnWinMax_Click(object sender, RoutedEventArgs e)
        {
            // The window is forced back to Normal first, so the size set by hand below is not
            // overridden by a system maximized or minimized state.
            if (WindowState != WindowState.Normal)
            {
                WindowState = WindowState.Normal;
            }
            // Flips the custom flag; its new value decides below whether to save and expand or to
            // restore.
            this.IsMaximized = !this.IsMaximized;
            if (this.IsMaximized)
            {

                // The current bounds are saved before being overwritten so that the next toggle
                // can restore them.
                this.NormalSize = new Rect(this.Left, this.Top, this.Width, this.Height);
                this.Left = 0;
                this.Top = 0;
                // SystemParameters.WorkArea is the desktop area not covered by the taskbar, so the
                // expanded window fills the screen without hiding it.
                Rect rect = SystemParameters.WorkArea;
                this.Width = rect.Width;
                this.Height = rect.Height;


            }
            else
            {
                // Restores the bounds saved by the previous toggle that turned the flag on.
                this.Left = this.NormalSize.Left;
                this.Top = this.NormalSize.Top;
                this.Width = this.NormalSize.Width;
                this.Height = this.NormalSize.Height;
            }
        }

        private void winTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click on the title bar toggles maximize, the same as the button; a single
            // press starts dragging the window.
            if (e.ClickCount > 1)
            {
                btnWinMax_Click(sender, e);
            }
            else
            {
                DragMove();
            }
        }

        private void btnWinClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes the window and then ends the process with exit code 0; any exception from
                // either call is caught and ignored.
                this.Close();
                Environment.Exit(0);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The tab collection is bound only once the window has loaded; on a first load it is
            // empty, so TryOpenIndex then opens the index page.
            tabControl.ItemsSource = collection;

            TryOpenIndex();
        }
        /// <summary>
        /// 更新标签左右标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputes the flags of every tab on every change. With three tabs, the first gets
            // left off and right and other on, the middle one gets all three on, and the last gets
            // right off and left and other on.
            if (collection.Count == 0)
            {
                return;
            }
            // A lone tab has no neighbours and no other tabs, so all three close options are
            // switched off.
            if (collection.Count == 1)
            {
                collection[0].EnableCloseLeft = false;
                collection[0].EnableCloseRight = false;
                collection[0].EnableCloseOther = false;
                return;
            }
            var first = collection[0];
            var last = collection[collection.Count - 1];
            first.EnableCloseLeft = false;
            first.EnableCloseRight = true;
            first.EnableCloseOther = true;
            last.EnableCloseLeft = true;
            last.EnableCloseRight = false;
            last.EnableCloseOther = true;
            for (int i = 1; i < collection.Count - 1; i++)
            {
                var item = collection[i];
                item.EnableCloseLeft = true;
                item.EnableCloseRight = true;
                item.EnableCloseOther = true;
            }
        }

        private void CloseActiveTab()
        {
            // Closes only the first tab flagged active, through TabClose, so the index-page guard
            // and the reopening apply here too.
            foreach (MainTabItemViewModel item in collection)
            {
                if (item.IsActive)
                {
                    TabClose(item.Data);
                    break;
                }
            }
        }

        private void ChangeActiveTab()
        {
            // Switches back to the previously selected tab only when a selection has already
            // happened and that tab is still open.
            if (CurrentItem != null && LastItem != null && collection.Contains(LastItem))
            {
                LastItem.IsActive = true;
            }
        }

        private void BtnLogoutClick()
        {
            try
            {
                // Clears the auto-login flag on the loaded login settings and then saves them.
                var setting = TMS.Client.Utils.SerializeUtils.Get<LoginSettingModel>();
                setting.IsAutoLogin = false;
                TMS.Client.Utils.SerializeUtils.Save<LoginSettingModel>();
                // Shutdown is only requested here and does not end this method, so the lines after
                // it still run and start the executable from the application's base directory as a
                // new process.
                Application.Current.Shutdown();
                //注销重启应用程序
                var rebootApp = AppDomain.CurrentDomain.BaseDirectory + "TMS.Client.exe";
                Process.Start(rebootApp);
                Thread td = new Thread(new ThreadStart(reStart));
                td.Start();
            }
            catch (Exception ex)
            {
                // Any failure while saving settings or starting the process is reported in a
                // message box.
                MessageBox.Show(ex.Message);
            }
        }

        private void reStart()
        {
        }

        private void TabClose(MainMenuItemModel model)
        {
            // Closing is refused when the only tab left is the index page.
            if (collection.Count == 1 && model.Page.Equals("/Views/IndexPage.xaml"))
            {
                return;
            }
            // Tabs are matched by Title, not Page, and only the first match is taken. Tabs are
            // removed after the loop because changing a collection while enumerating it throws.
            var ls = new List<MainTabItemViewModel>();
            foreach (var item in collection)
            {
                if (item.Data.Title.Equals(model.Title))
                {
                    ls.Add(item);
                    break;
                }
            }
            foreach (var item in ls)
            {
                collection.Remove(item);
            }
            // If the close emptied the collection, the index tab is reopened.
            TryOpenIndex();
        }

        private void TabCloseAll(MainMenuItemModel model)
        {
            // Every tab except those whose Page is the index page is closed; the model argument is
            // not used.
            var ls = new List<MainTabItemViewModel>();
            foreach (var item in collection)
            {
                if (item.Data.Page.Equals("/Views/IndexPage.xaml"))
                {
                    //不关闭首页
                    continue;
                }
                ls.Add(item);
            }
            foreach (var item in ls)
            {
                collection.Remove(item);
            }
            // Only reopens the index page if no index tab was open to be kept.
            TryOpenIndex();
        }

        private void TabCloseOther(MainMenuItemModel model)
        {
            // Keeps every tab whose Title equals the clicked tab's Title, including the index tab
            // only if it is that tab. If no tab matches the Title, all tabs close and TryOpenIndex
            // reopens the index page.
            var ls = new List<MainTabItemViewModel>();
            foreach (var item in collection)
            {
                if (item.Data.Title.Equals(model.Title))
                {
                    //不关闭当前项
                    continue;
                }
                ls.Add(item);
            }
            foreach (var item in ls)
            {
                collection.Remove(item);
            }
            TryOpenIndex();
        }

        private void TabCloseLeft(MainMenuItemModel model)
        {
            // Collects the tabs before the first tab whose Title matches. If no tab matches, every
            // tab is collected and TryOpenIndex then reopens the index page.
            var ls = new List<MainTabItemViewModel>();
            foreach (var item in collection)
            {
                if (item.Data.Title.Equals(model.Title))
                {
                    break;
                }
                ls.Add(item);
            }

            foreach (var item in ls)
            {
                collection.Remove(item);
            }
            TryOpenIndex();
        }

        private void TabCloseRight(MainMenuItemModel model)
        {
            // isFind turns true at the first tab whose Title matches, and only the tabs after it
            // are collected; if no tab matches, nothing is removed.
            var ls = new List<MainTabItemViewModel>();
            var isFind = false;
            foreach (var item in collection)
            {
                // Checked before the match test, so the matching tab itself is never collected.
                if (isFind)
                {
                    ls.Add(item);
                }
                if (!isFind)
                {
                    if (item.Data.Title.Equals(model.Title))
                    {
                        isFind = true;
                    }
                }
            }

            foreach (var item in ls)
            {
                collection.Remove(item);
            }
            TryOpenIndex();
        }

        private void HeaderPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Stores the header panel for the width check in NemuClick; the as cast leaves it null
            // if the sender is of another type.
            TabPanel = sender as TabPanel;
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so selectors inside the hosted pages can also
            // raise it here; the type checks let only changes carrying tab view models update
            // CurrentItem and LastItem.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is MainTabItemViewModel)
                {
                    CurrentItem = e.AddedItems[0] as MainTabItemViewModel;
                }
            }
            if (e.RemovedItems != null && e.RemovedItems.Count > 0)
            {
                if (e.RemovedItems[0] is MainTabItemViewModel)
                {
                    LastItem = e.RemovedItems[0] as MainTabItemViewModel;
                }
            }
        }

        /// <summary>
        /// Opens the index tab through NemuClick whenever no tab is left, so the window never stays
        /// without a tab after a close.
        /// </summary>
        private void TryOpenIndex()
        {
            if (collection.Count == 0)
            {
                NemuClick(new MainMenuItemModel("首页", "/Views/IndexPage.xaml"));
            }
        }

        private void MainWindow_OnClosed(object sender, EventArgs e)
        {
            // Pairs with the Start call in the constructor, then requests application shutdown
            // with exit code -1.
            SizeCountingHelper.Stop();
            Application.Current.Shutdown(-1);
        }
        /// <summary>
        /// 去除重复添加的菜单项
        /// </summary>
        private MainMenuViewModel DiscountM(MainMenuViewModel mm)
        {
            // Keeps the first entry for each Page and removes later ones, changing the group in
            // place and returning the same instance. j runs downward so that RemoveAt never shifts
            // an index still to be visited. Example: pages A,B,A,C,B become A,B,C,B when i=0, then
            // A,B,C when i=1.
            for (int i = 0; i < mm.Children.Count; i++)
            {
                for (int j = mm.Children.Count - 1; j > i; j--)
                {
                    if (mm.Children[i].Data.Page == mm.Children[j].Data.Page)
                    {
                        mm.Children.RemoveAt(j);
                    }
                }
            }
            return mm;
        }
    }
}
