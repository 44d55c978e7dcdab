/*
 * Gives the seven standard RadMessageBox buttons, from Yes and No through Abort, Ignore and Retry,
 * Chinese captions, and leaves every other message box string to the base provider.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI.Localization;

namespace TMS.Core.Utility
{
    public class MyRadMessageLocalizationProvider : RadMessageLocalizationProvider
    {
        /// <summary>
        /// A null or unknown id matches no case and reaches the default branch.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadMessageStringId.ButtonYes:
                    return "是";

                case RadMessageStringId.ButtonNo:
                    return "否";

                case RadMessageStringId.ButtonOK:
                    return "确定";

                case RadMessageStringId.ButtonCancel:
                    return "取消";

                case RadMessageStringId.ButtonAbort:
                    return "终止";

                case RadMessageStringId.ButtonIgnore:
                    return "忽略";

                case RadMessageStringId.ButtonRetry:
                    return "重试";
                    
               default:
                    return base.GetLocalizedString(id);

            }
        }
    }
}
