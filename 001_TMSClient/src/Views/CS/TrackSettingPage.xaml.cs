/*
 * Code-behind for a WPF page with no code beyond loading the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// TrackSettingPage.xaml 的交互逻辑
    /// </summary>
    public partial class TrackSettingPage : Page
    {
        public TrackSettingPage()
        {
            InitializeComponent();
        }
    }
}
