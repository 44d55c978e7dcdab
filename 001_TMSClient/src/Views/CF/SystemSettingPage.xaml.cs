/*
 * Hosts the settings area, where a tree of items chooses which settings page is shown in an inner
 * frame. Each selected TreeViewItem carries a relative page URI in its Tag, and both the tree's
 * selection handler and the frame's Loaded handler navigate the frame to that URI. Static
 * Visibility properties are offered for binding: two are fixed to Visible and three depend on
 * UserPermition.HasPermition checks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Utils;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// SystemSettingPage.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSettingPage : Page
    {
        public SystemSettingPage()
        {
            InitializeComponent();
            // Makes the page itself the binding source, so its XAML can bind to the visibility
            // properties declared below.
            this.DataContext = this;
        }

        /// <summary>
        /// 语音设置可见性
        /// </summary>
        public static Visibility SpeechSetVisible
        {
            get
            {
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// 电子秤可见性
        /// </summary>
        public static Visibility BalanceSetVisible
        {
            get
            {
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// 自动添加跟踪路由可见性
        /// </summary>
        public static Visibility AutoAddTrackVisible
        {
            get
            {
                // The permission is checked on every read, not cached; without it the result is
                // Collapsed, which takes no layout space, rather than Hidden.
                if (UserPermition.HasPermition("R_AutoTrackingConfig"))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 跟踪设置可见性
        /// </summary>
        public static Visibility TrackSetVisible
        {
            get
            {
                if (UserPermition.HasPermition("R_TrackingStatusConfig"))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public static Visibility ExchangeRateVisible
        {
            get
            {
                if (UserPermition.HasPermition("R_ExchangeRate"))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The selected item must be a TreeViewItem whose Tag holds a relative URI string. The null
        /// check skips navigation if this fires before innerFrame is assigned; innerFrame_Loaded
        /// then covers the initial selection.
        /// </summary>
        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (innerFrame != null)
            {
                TreeViewItem item = tree.SelectedItem as TreeViewItem;
                innerFrame.Source = new Uri(item.Tag.ToString(), UriKind.Relative);
            }
        }

        private void innerFrame_Loaded(object sender, RoutedEventArgs e)
        {
            if (tree != null)
            {
                TreeViewItem item = tree.SelectedItem as TreeViewItem;
                innerFrame.Source = new Uri(item.Tag.ToString(), UriKind.Relative);
            }
        }
    }
}
