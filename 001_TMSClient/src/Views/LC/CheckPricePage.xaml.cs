/*
 * Code-behind for the LC CheckPricePage; its constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.LC
{
    public partial class CheckPricePage : Page
    {
        public CheckPricePage()
        {
            InitializeComponent();
        }
    }
}
