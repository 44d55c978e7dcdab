/*
 * Code-behind for a WPF window; the constructor only builds the controls declared in the matching
 * XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// TotalOrderTrackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TotalOrderTrackWindow : Window
    {
        public TotalOrderTrackWindow()
        {
            InitializeComponent();
        }
    }
}
