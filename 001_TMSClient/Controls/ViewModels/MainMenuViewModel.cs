using System.Collections.ObjectModel;

namespace Controls.ViewModels
{
    /// <summary>
    /// 菜单分组: 标题, 图标和子菜单
    /// </summary>
    public class MainMenuViewModel
    {
        public string Title { get; set; }

        /// <summary>
        /// 图标资源地址
        /// </summary>
        public string Icon { get; set; }

        public ObservableCollection<MainMenuItemViewModel> Children { get; set; }
    }
}
