/*
 * Turns a fee description template into display text by replacing each ${Name} placeholder with
 * its localized label from Language.Get, for one-way WPF bindings. Convert runs a fixed chain of
 * checks; each one tests the current string and replaces every occurrence of one placeholder, and
 * the result is returned as a string. A null or DBNull value gives null. ConvertBack throws, so
 * the converter can only be used for display.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using TMS.Client.Utils;

namespace TMS.Client.Converters
{
    public class BaseFeeConverter : IValueConverter
    {
        /// <summary>
        /// Works on value.ToString() at each step and writes the replaced string back into value,
        /// so after the first replacement value is a string and later steps see the earlier
        /// substitutions. Example: "${FirstWeight} 10${CurrencyUnit}" becomes the FirstWeight
        /// label, then " 10", then the CurrencyUnit label. A value with no placeholders comes back
        /// as its ToString() text unchanged. Placeholders not in this list stay in the text as
        /// written.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {

            if (value != null && (value != System.DBNull.Value))
            {
                // Contains and Replace compare ordinally and case-sensitively, so ${firstweight}
                // is not matched. If a label returned by Language.Get itself contains a
                // placeholder checked further down, that later step replaces it too.
                if (value.ToString().Contains(@"${FirstWeight}"))
                {
                    value = value.ToString().Replace("${FirstWeight}", Language.Get("Lang.FirstWeight"));
                }

                if (value.ToString().Contains(@"${AddWeight}"))
                {
                    value = value.ToString().Replace("${AddWeight}", Language.Get("Lang.AddWeight"));
                }

                if (value.ToString().Contains(@"${CurrencyUnit}"))
                {
                    value = value.ToString().Replace("${CurrencyUnit}", Language.Get("Lang.CurrencyUnit"));
                }

                if (value.ToString().Contains(@"${G}"))
                {
                    value = value.ToString().Replace("${G}", Language.Get("Lang.G"));
                }

                if (value.ToString().Contains(@"${KG}"))
                {
                    value = value.ToString().Replace("${KG}", Language.Get("Lang.KG"));
                }

                if (value.ToString().Contains(@"${Algorithm1}"))
                {
                    value = value.ToString().Replace("${Algorithm1}", Language.Get("Lang.Algorithm1"));
                }

                if (value.ToString().Contains(@"${Algorithm2}"))
                {
                    value = value.ToString().Replace("${Algorithm2}", Language.Get("Lang.Algorithm2"));
                }

                if (value.ToString().Contains(@"${Algorithm3}"))
                {
                    value = value.ToString().Replace("${Algorithm3}", Language.Get("Lang.Algorithm3"));
                }

                if (value.ToString().Contains(@"${Algorithm4}"))
                {
                    value = value.ToString().Replace("${Algorithm4}", Language.Get("Lang.Algorithm4"));
                }

                if (value.ToString().Contains(@"${Discount}"))
                {
                    value = value.ToString().Replace("${Discount}", Language.Get("Lang.Discount"));
                }

                // The placeholder name and the resource key differ here: ${ExtraFee} maps to
                // Lang.AdditionalPrice.
                if (value.ToString().Contains(@"${ExtraFee}"))
                {
                    value = value.ToString().Replace("${ExtraFee}", Language.Get("Lang.AdditionalPrice"));
                }

                if (value.ToString().Contains(@"${FuelFee}"))
                {
                    value = value.ToString().Replace("${FuelFee}", Language.Get("Lang.FuelFee"));
                }

                if (value.ToString().Contains(@"${CustomsFee}"))
                {
                    value = value.ToString().Replace("${CustomsFee}", Language.Get("Lang.CustomsFee"));
                }

                if (value.ToString().Contains(@"${PickFee}"))
                {
                    value = value.ToString().Replace("${PickFee}", Language.Get("Lang.PickFee"));
                }

                if (value.ToString().Contains(@"${ShipFee}"))
                {
                    value = value.ToString().Replace("${ShipFee}", Language.Get("Lang.ShipFee"));
                }

                if (value.ToString().Contains(@"${PackFee}"))
                {
                    value = value.ToString().Replace("${PackFee}", Language.Get("Lang.PackFee"));
                }

                if (value.ToString().Contains(@"${CheckFee}"))
                {
                    value = value.ToString().Replace("${CheckFee}", Language.Get("Lang.CheckFee"));
                }

                if (value.ToString().Contains(@"${OtherFee}"))
                {
                    value = value.ToString().Replace("${OtherFee}", Language.Get("Lang.OtherFee"));
                }

                return value.ToString();
            }

            return null;
        }


        /// <summary>
        /// Throws a plain Exception for any input, so a TwoWay or OneWayToSource binding using this
        /// converter fails when the target pushes a value back.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception();
        }
    }
}
