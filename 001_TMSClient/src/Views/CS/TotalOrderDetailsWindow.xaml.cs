/*
 * Code-behind for a WPF window whose layout comes from its XAML.
 */
using System.Windows;

namespace TMS.Client.Views.CS
{
    public partial class TotalOrderDetailsWindow : Window
    {

        public TotalOrderDetailsWindow()
        {
            InitializeComponent();
        }
    }
}
