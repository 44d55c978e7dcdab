using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// SelectTypeWindow.xaml 的交互逻辑: 选择服务商的服务方式 (LC/SelectTypeViewModel);
    /// 命名空间是 OrderCheckOutAddViewModel 引用的 Views.LC, 文件放在它唯一的调用者 (出货总单) 所在的 OM 下
    /// </summary>
    public partial class SelectTypeWindow : Window
    {
        public SelectTypeWindow()
        {
            InitializeComponent();
        }
    }
}
