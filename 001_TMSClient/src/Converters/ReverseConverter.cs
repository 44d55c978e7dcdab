/*
 * Maps boolean-like values to their inverse for WPF bindings. Convert and ConvertBack each read a
 * case-insensitive "true" or "false" string, or an int or decimal equal to 0 or 1, as false or
 * true, then return the opposite as a bool. Other numbers and strings, such as 2 or "yes", give
 * null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Newtonsoft.Json;

namespace TMS.Client.Converters
{
    /// <summary>
    /// 布尔值转换类，把boolean类型转换成某种类型，或是把某种类型转换成boolean类型
    /// </summary>
    public class ReverseConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // id is only the 1 that a decimal is compared with below.
            int id = 1;
            Nullable<bool> nid = null;//如果没有匹配，argument返回null

            if (value == null)
            {
                return null;
            }

            if (value is string)
            {
                if ((value as string).ToLower().Equals("true"))
                {
                    nid = true;
                }
                else if ((value as string).ToLower().Equals("false"))
                {
                    nid = false;
                }
            }
            else if (value is int)
            {
                if ((value as int?) == 0)
                {
                    nid = false;
                }
                else if ((value as int?) == 1)
                {
                    nid = true;
                }
            }
            else if (value is decimal)
            {
                if ((value as decimal?) == 0)
                {
                    nid = false;
                }
                else if ((value as decimal?) == id)
                {
                    nid = true;
                }
            }

            // Example: int 1 sets nid to true and returns false; "False" sets nid to false and
            // returns true; an unmatched value leaves nid null and returns null.
            return nid == null ? null : !(nid as bool?);
        }

        /// <summary>
        /// Same mapping and inversion as Convert, and also inverts a bool, so a value converted
        /// forward and back returns as the bool it started as, not as its original type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int id= 1;
            Nullable<bool> nid = null;//如果没有匹配，argument返回null
            if (value == null)
            {
                return null;
            }
            // Handled before the other checks, so a bool never reaches the string and number
            // mapping below.
            if (value is bool)
            {
                return !(bool)value;
            }
            if (value is string)
            {
                if ((value as string).ToLower().Equals("true"))
                {
                    nid = true;
                }
                else if ((value as string).ToLower().Equals("false"))
                {
                    nid = false;
                }
            }
            else if (value is int)
            {
                if ((value as int?) == 0)
                {
                    nid = false;
                }
                else if ((value as int?) == 1)
                {
                    nid = true;
                }
            } else if (value is decimal)
            {
                if ((value as decimal?) == 0)
                {
                    nid = false;
                }
                else if ((value as decimal?) == id)
                {
                    nid = true;
                }
            }

            // Same null rule as Convert: a value outside the mapping returns null rather than a
            // default bool.
            return nid == null ? null : !(nid as bool?);
        }
    }
}
