/*
 * Window code-behind; its constructor only builds the UI declared in its XAML.
 */
using System.Windows;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// MessageWidow.xaml 的交互逻辑
    /// </summary>
    public partial class MessageWidow : Window
    {
        public MessageWidow()
        {
            InitializeComponent();
        }
       
    }
}
