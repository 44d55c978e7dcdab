/*
 * WPF page code-behind whose constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// 回单回寄
    /// </summary>
    public partial class ReturnResendPage : Page
    {
        public ReturnResendPage()
        {
            this.InitializeComponent();
        }
    }
}
