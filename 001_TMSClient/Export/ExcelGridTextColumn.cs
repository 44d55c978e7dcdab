/*
 * Describes one export column by its header text and data field name, with an optional converter
 * for the column's values.
 */
using System;

namespace Export
{
    /// <summary>
    /// 导出列: 表头文字和数据列名, 可带值转换
    /// </summary>
    public class ExcelGridTextColumn
    {
        public ExcelGridTextColumn(string header, string field)
        {
            Header = header;
            Field = field;
        }

        /// <summary>
        /// A null delegate leaves Converter null instead of wrapping null, so callers can test
        /// Converter for null to find unconverted columns.
        /// </summary>
        public ExcelGridTextColumn(string header, string field, Func<object, string> convert)
            : this(header, field, convert == null ? null : new ExcelGridConverter(convert))
        {
        }

        public ExcelGridTextColumn(string header, string field, ExcelGridConverter converter)
            : this(header, field)
        {
            Converter = converter;
        }

        /// <summary>表头</summary>
        public string Header { get; set; }

        /// <summary>数据列名</summary>
        public string Field { get; set; }

        public ExcelGridConverter Converter { get; set; }
    }
}
