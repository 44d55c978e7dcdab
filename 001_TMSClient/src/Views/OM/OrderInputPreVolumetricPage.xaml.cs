/*
 * Code-behind for OrderInputPreVolumetricPage; the constructor only loads its XAML and sets no
 * data context here.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.ViewModels.OM;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderInputPreVolumetricPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInputPreVolumetricPage : Page
    {
        public OrderInputPreVolumetricPage()
        {
            InitializeComponent();
        }
    }
}
