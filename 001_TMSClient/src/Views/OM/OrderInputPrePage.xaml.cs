/*
 * Loads OrderInputPrePage's XAML and opens any image the user double-clicks in a separate
 * ImageWindow.
 */
namespace TMS.Client.Views.OM
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using TMS.Client.ViewModels.OM;
    using TMS.Client.Views.WIN;

    /// <summary>
    /// OrderInputPrePage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInputPrePage : Page
    {
        public OrderInputPrePage()
        {
            InitializeComponent();
        }

        private void ImageClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // ClickCount above one means a double or further click, so a single click leaves the
            // image alone.
            if (e.ClickCount > 1)
            {
                var win = new ImageWindow();
                // The handler expects the sender to be an Image, and the new window shows that
                // same source.
                win.Source = (sender as Image).Source;
                win.Show();
            }
        }
    }
}
