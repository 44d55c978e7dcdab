/*
 * Supplies Chinese captions for six print preview and print settings strings of the Telerik print
 * dialogs, and passes every other id on to the base provider.
 */
using Telerik.WinControls.UI;

namespace TMS.Core.Utility
{
    public class MyPrintDialogsLocalizationProvider : PrintDialogsLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                // Each case label is a string constant from PrintDialogsStringId, and matching is
                // exact and case sensitive.
                case PrintDialogsStringId.GridSettingsPrintHiddenColumns:
                    return "打印隐藏列";

                case PrintDialogsStringId.PreviewDialogNextPage:
                    return "下一页";

                case PrintDialogsStringId.PreviewDialogPreviousPage:
                    return "上一页";
                    
                case PrintDialogsStringId.GanttSettingsPrintOrder:
                    return "打印设置";

                case PrintDialogsStringId.SettingDialogButtonPreview:
                    return "预览";

                case PrintDialogsStringId.SettingDialogButtonTotalPages:
                    return "总页数";

                // Ids that are not listed keep the library's default text.
                default:
                    return base.GetLocalizedString(id);

            }
        }
    }
}
