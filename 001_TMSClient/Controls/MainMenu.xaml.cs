using System.Windows.Controls;

namespace Controls
{
    /// <summary>
    /// 主菜单: 按 MainMenuViewModel 分组显示子菜单
    /// </summary>
    public partial class MainMenu : ItemsControl
    {
        public MainMenu()
        {
            InitializeComponent();
        }
    }
}
