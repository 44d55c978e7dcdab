/*
 * Code-behind for a window whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// BulkAddTrackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BulkAddTrackWindow : Window
    {
        public BulkAddTrackWindow()
        {
            InitializeComponent();
        }
    }
}
