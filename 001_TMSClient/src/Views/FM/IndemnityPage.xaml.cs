/*
 * Page code-behind; its constructor only builds the XAML-declared content.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// IndemnityPage.xaml 的交互逻辑
    /// </summary>
    public partial class IndemnityPage : Page
    {
        public IndemnityPage()
        {
            InitializeComponent();
        }
    }
}
