using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 价格表分区设置: 调用方设置 PriceListAreaSettingViewModel.Id (价格表 Id)
    /// </summary>
    public partial class PriceListAreaSettingWindow : Window
    {
        public PriceListAreaSettingWindow()
        {
            InitializeComponent();
        }
    }
}
