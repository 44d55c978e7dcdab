/*
 * Code-behind for EstimatedCostPage; the constructor only calls InitializeComponent to build the
 * XAML-defined page, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Data;
using TMS.Client.Utils;
using static TMS.Client.ViewModels.FM.EstimatedCostViewModel;

namespace TMS.Client.Views.FM
{
    public partial class EstimatedCostPage : Page
    {
        public EstimatedCostPage()
        {
            InitializeComponent();
        }
    }
}
