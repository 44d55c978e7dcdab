namespace Controls.Models
{
    /// <summary>
    /// 菜单项: 标题和页面地址
    /// </summary>
    public class MainMenuItemModel
    {
        public MainMenuItemModel(string title, string page)
        {
            Title = title;
            Page = page;
        }

        public string Title { get; set; }

        /// <summary>
        /// 页面地址, 如 /Views/IndexPage.xaml
        /// </summary>
        public string Page { get; set; }
    }
}
