/*
 * Turns a name such as "ORDER_ID" into "OrderId": underscores become spaces, the text is
 * lower-cased and title-cased with the current culture, then the spaces are removed. "NAME"
 * becomes "Name".
 */
using System;
using System.Linq;

namespace TMS.Client.Utils
{
    public class PropertyUtils
    {
        public static string ToCamelCase(string name)
        {
            if (name.Contains("_"))
            {
                return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(name.Replace("_", " ").ToLower()).Replace(" ", "");
            }
            else
            {
                return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(name.ToLower());
            }

        }
    }
}
