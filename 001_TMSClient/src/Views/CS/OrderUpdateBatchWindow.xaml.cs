/*
 * Window code-behind; the constructor only loads its XAML-defined UI.
 */
using System.Windows;
using TMS.Client.ViewModels.CS;

namespace TMS.Client.Views.CS
{
    public partial class OrderUpdateBatchWindow : Window
    {
        public OrderUpdateBatchWindow()
        {
            InitializeComponent();
        }
    }
}
