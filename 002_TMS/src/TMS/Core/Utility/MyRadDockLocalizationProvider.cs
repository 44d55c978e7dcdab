/*
 * Overrides the single lookup method that RadDock uses for its string ids. It answers seven
 * context menu ids itself and defers the rest to the base provider, so the close, tab group and
 * move commands get Chinese captions.
 */
using Telerik.WinControls.UI.Localization;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 汉化RadDock控件的右键菜单字符及内容
    /// </summary>
   public  class MyRadDockLocalizationProvider:RadDockLocalizationProvider
    {
       /// <summary>
       /// Called with a RadDockStringId constant, and a switch picks the Chinese caption, so adding
       /// another translated entry means adding one case here.
       /// </summary>
       public override string GetLocalizedString(string id)
       {
           switch (id)
           {
               case RadDockStringId.ContextMenuCloseAll:
                   return "全部关闭";
                
               case RadDockStringId.ContextMenuCloseAllButThis:
                   return "关闭其它";
                  
               case RadDockStringId.ContextMenuClose:
                   return "关闭";
                 
               case RadDockStringId.ContextMenuNewHorizontalTabGroup:
                   return "新建水平卡组";
                  
               case RadDockStringId.ContextMenuNewVerticalTabGroup:
                   return "新建垂直卡组";
               
              
               case RadDockStringId.ContextMenuMoveToNextTabGroup:
                   return "移动到下一个卡组";

               case RadDockStringId.ContextMenuMoveToPreviousTabGroup:
                   return "移动到上一个卡组";

               // Anything else, such as other dock captions, returns the library default.
               default:
                   return base.GetLocalizedString(id);
 
           }
          
       }
    }
}
