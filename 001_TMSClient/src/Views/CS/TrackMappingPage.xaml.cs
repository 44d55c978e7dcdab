/*
 * Code-behind for a WPF page whose constructor only builds the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// TrackMappingPage.xaml 的交互逻辑
    /// </summary>
    public partial class TrackMappingPage : Page
    {
        public TrackMappingPage()
        {
            InitializeComponent();
        }
    }
}
