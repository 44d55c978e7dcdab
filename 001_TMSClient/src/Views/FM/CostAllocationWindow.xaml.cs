using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// CostAllocationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CostAllocationWindow : Window
    {
        /// <summary>
        /// Builds the window from its markup; named elements exist only after this call.
        /// </summary>
        public CostAllocationWindow()
        {
            InitializeComponent();
        }
    }
}
