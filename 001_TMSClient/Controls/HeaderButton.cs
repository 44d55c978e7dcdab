using System.Windows.Controls;

namespace Controls
{
    /// <summary>
    /// 表头按钮
    /// </summary>
    public class HeaderButton : Button
    {
    }
}
