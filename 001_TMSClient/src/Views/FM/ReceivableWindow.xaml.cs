/*
 * Relays each selection change to FindRemainAmount on the ReceivableViewModel held in DataContext.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// Interaction logic for ReceivableWindow.xaml
    /// </summary>
    public partial class ReceivableWindow : Window
    {
        public ReceivableWindow()
        {
            InitializeComponent();
        }

        private void SomeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // DataContext must be a ReceivableViewModel; otherwise the as-cast yields null and the
            // call below throws.
            var vm = this.DataContext as ReceivableViewModel;
            vm.FindRemainAmount();
        }
    }
}
