/*
 * Code-behind for a WPF window that only loads its XAML-defined layout and adds no behaviour of
 * its own.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// Interaction logic for AccountReceivableInputWindow.xaml
    /// </summary>
    public partial class AccountReceivableInputWindow : Window
    {
        public AccountReceivableInputWindow()
        {
            InitializeComponent();
        }
    }
}
