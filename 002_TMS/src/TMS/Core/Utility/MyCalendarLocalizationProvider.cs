/*
 * Gives the calendar's clear and today buttons Chinese captions, and every other calendar string
 * keeps the text that the Telerik base provider returns.
 */
using Telerik.WinControls.UI;

namespace TMS.Core.Utility
{
    public class MyCalendarLocalizationProvider : CalendarLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case CalendarStringId.ClearButton:
                    return "清除";

                case CalendarStringId.TodayButton:
                    return "今天";
                  
               default:
                    // Ids not matched above, including a null id, fall through to here.
                    return base.GetLocalizedString(id);
                  
            }
        }
    }
}
