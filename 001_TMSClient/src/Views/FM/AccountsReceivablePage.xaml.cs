/*
 * Code-behind for AccountsReceivablePage; its constructor only builds the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Utils;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    public partial class AccountsReceivablePage : Page
    {
        public AccountsReceivablePage()
        {
            InitializeComponent();
        }
    }
}
