/*
 * Shows a tracking result as a symbol and maps the symbol back: success, notfound and error become
 * ✔, ○ and ✘.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace TMS.Client.Converters
{
    /// <summary>
    /// 跟踪结果转换类，把跟踪结果转换成符号显示，或是把符号转换回跟踪结果
    /// </summary>
    public class TrackResultConverter : IValueConverter
    {


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null)
            {
                // Matching is case-insensitive, so "SUCCESS" also gives ✔. Any other text gives an
                // empty string, and null is passed through as null.
                string trackResult = value.ToString().ToLower();
                if (trackResult.Equals("success"))
                {
                    return "✔";
                }
                else if (trackResult.Equals("notfound"))
                {
                    return "○";
                }
                else if (trackResult.Equals("error"))
                {
                    return "✘";
                }
                else
                {
                    return "";
                }

            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null)
            {
                // Symbols are compared exactly and always map to lowercase names, so "SUCCESS"
                // shown as ✔ comes back as "success". Unknown text gives an empty string.
                string trackResult = value.ToString();

                if (trackResult.Equals("✔"))
                {
                    return "success" ;
                }
                else if (trackResult.Equals("○"))
                {
                    return "notfound";
                }
                else if (trackResult.Equals("✘"))
                {
                    return "error";
                }
                else
                {
                    return "";
                }

            }
            return value;
        }
    }
}
