/*
 * Formats dates for WPF bindings: a DateTime, or a string holding milliseconds since 1970-01-01,
 * becomes text in the format given as the binding parameter, or yyyy-MM-dd HH:mm:ss when that
 * parameter is blank. ConvertBack parses text back into a DateTime.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace TMS.Client.Converters
{
    public class DateTimeConverter : IValueConverter
    {
        private string DefaultFormat = "yyyy-MM-dd HH:mm:ss";

        object IValueConverter.Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null && (value != System.DBNull.Value) && value is System.DateTime)
            {
                DateTime d = (DateTime)value;
                //如果是最小日期(0001年1月1日)，则显示空白
                if (d.Year == 1 && d.Month == 1 && d.Day == 1)
                {
                    return null;
                }

                return d.ToString(string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string);

            }
            else if (value is string)
            {
                try
                {
                    //按时间戳转换成时间格式返回
                    long t = long.Parse(value.ToString());
                    // The epoch is shifted to local time, so "1000" shows as one second past
                    // midnight on 1970-01-01 plus the local UTC offset. Unparsable text, a number
                    // outside the long range, or a sum beyond the DateTime range all end in the
                    // catch and give null.
                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    DateTime enddt = startTime.AddMilliseconds(t);
                    if (enddt.Year == 1 && enddt.Month == 1 && enddt.Day == 1)
                    {
                        return null;
                    }

                    return enddt.ToString(string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Any value that Convert.ToDateTime cannot turn into a DateTime, including malformed text,
        /// is returned as DBNull.Value instead of throwing.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                System.Globalization.DateTimeFormatInfo datetimeFormatInfo = new System.Globalization.DateTimeFormatInfo();
                datetimeFormatInfo.FullDateTimePattern = string.IsNullOrWhiteSpace(parameter as string) ? DefaultFormat : parameter as string;
                return Convert.ToDateTime(value, datetimeFormatInfo);
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }


    }
}
