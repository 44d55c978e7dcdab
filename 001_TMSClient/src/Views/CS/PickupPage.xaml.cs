/*
 * Code-behind for a WPF page that loads its XAML layout; its only other member is a parameterless
 * method with an empty body.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// PickupPage.xaml 的交互逻辑
    /// </summary>
    public partial class PickupPage : Page
    {
        public PickupPage()
        {
            InitializeComponent();
        }

        private void DataGrid_SelectionChanged()
        {
            
        }
    }
}
