/*
 * Code-behind for a WPF window that loads its XAML layout and opens a double-clicked image in a
 * separate ImageWindow.
 */
using System.Windows;
using System.Windows.Input;
using TMS.Client.Views.WIN;
using System.Windows.Controls;
using TMS.Client.Model;

namespace TMS.Client.Views.CS
{
    public partial class OrderEditingWindow : Window
    {

        public OrderEditingWindow()
        {
            InitializeComponent();
        }

        private void ImageClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A single click has ClickCount 1 and is ignored, so only a double or faster click
            // opens the viewer.
            if (e.ClickCount > 1)
            {
                ImageWindow i = new ImageWindow();
                // The viewer shows the same image source as the clicked Image, and Show returns at
                // once, leaving both windows usable.
                i.Source=(sender as Image).Source ;
                i.Show();
            }
        }
    }
}
