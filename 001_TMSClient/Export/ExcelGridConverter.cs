/*
 * Wraps a delegate that turns a cell's raw value into export text; Convert just passes the value
 * to that delegate.
 */
using System;

namespace Export
{
    /// <summary>
    /// 列值转换: 把单元格的原值转成导出的文字
    /// </summary>
    public class ExcelGridConverter
    {
        private readonly Func<object, string> _convert;

        public ExcelGridConverter(Func<object, string> convert)
        {
            _convert = convert;
        }

        public string Convert(object value)
        {
            return _convert(value);
        }
    }
}
