/*
 * Code-behind for the user password setting window; its constructor only loads the XAML-defined
 * layout by calling InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// UserSettingPpasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserSettingPpasswordWindow : Window
    {
        public UserSettingPpasswordWindow()
        {
            InitializeComponent();
        }
    }
}
