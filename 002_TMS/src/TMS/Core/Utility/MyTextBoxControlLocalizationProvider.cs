/*
 * Translates the five Telerik text box context menu commands (copy, cut, delete, paste and select
 * all) into Chinese, while other text box strings come from the base provider.
 */
using Telerik.WinControls.UI;

namespace TMS.Core.Utility
{
    public class MyTextBoxControlLocalizationProvider : TextBoxControlLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case TextBoxStringId.ContextMenuCopy:
                    return "复制";

                case TextBoxStringId.ContextMenuCut:
                    return "剪切";

                case TextBoxStringId.ContextMenuDelete:
                    return "删除";

                 case TextBoxStringId.ContextMenuPaste:
                    return "粘贴";

                 case TextBoxStringId.ContextMenuSelectAll:
                    return "全选";

               // Ids that are not listed, including a null id, get the library's default text.
               default:
                    return base.GetLocalizedString(id);

            }
        }
    }
}
