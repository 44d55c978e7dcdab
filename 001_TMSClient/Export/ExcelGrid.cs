/*
 * Builds the whole sheet in memory with NPOI. Row 0 holds each column's Header, and each DataTable
 * row r becomes sheet row r + 1, with one cell per entry of Columns. For a .csv path, that sheet
 * is read back cell by cell and written out as text instead of the workbook being saved. Columns
 * must be filled before ToExcel is called, and a null ItemSource yields a header-only file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Export
{
    /// <summary>
    /// 按列把 DataTable 的行写入 Excel 文件: .xlsx 写 Office Open XML, .csv 写逗号分隔文本, 其他扩展名写 .xls
    /// </summary>
    public class ExcelGrid
    {
        public ExcelGrid()
        {
            Columns = new List<ExcelGridTextColumn>();
        }

        public List<ExcelGridTextColumn> Columns { get; private set; }

        public DataTable ItemSource { get; set; }

        /// <summary>
        /// 导出到文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="sheetName">工作表名, 为空时用 Sheet1</param>
        public void ToExcel(string path, string sheetName)
        {
            // The extension check ignores case, so a .XLSX path also gets XSSF; a .csv path gets
            // an HSSF workbook that serves only as an in-memory grid.
            IWorkbook workbook = ".xlsx".Equals(Path.GetExtension(path), StringComparison.OrdinalIgnoreCase)
                ? (IWorkbook)new XSSFWorkbook()
                : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrWhiteSpace(sheetName) ? "Sheet1" : sheetName);

            //表头
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(Columns[c].Header);
            }

            //数据
            if (ItemSource != null)
            {
                for (int r = 0; r < ItemSource.Rows.Count; r++)
                {
                    DataRow dataRow = ItemSource.Rows[r];
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < Columns.Count; c++)
                    {
                        var column = Columns[c];
                        // A column with no Field, or with a Field that the table lacks, gets null
                        // and therefore an empty cell.
                        object value = column.Field != null && ItemSource.Columns.Contains(column.Field) ? dataRow[column.Field] : null;
                        if (value == DBNull.Value)
                        {
                            value = null;
                        }
                        ICell cell = row.CreateCell(c);
                        // A converter takes priority over the type checks below, and it also
                        // receives null for missing or DBNull values.
                        if (column.Converter != null)
                        {
                            cell.SetCellValue(column.Converter.Convert(value));
                        }
                        else if (value is DateTime)
                        {
                            cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else if (value is decimal || value is double || value is float || value is int || value is long || value is short)
                        {
                            // Numbers are stored as doubles, so a decimal with more digits than a
                            // double can hold is rounded; other numeric types, such as byte, fall
                            // through to the text branch.
                            cell.SetCellValue(Convert.ToDouble(value));
                        }
                        else
                        {
                            // Every cell is created, even an empty one, which lets the CSV loop
                            // call GetCell without a null check.
                            cell.SetCellValue(value == null ? "" : value.ToString());
                        }
                    }
                }
            }

            if (".csv".Equals(Path.GetExtension(path), StringComparison.OrdinalIgnoreCase))
            {
                //按单元格的文本写出, 含逗号、引号或换行的加引号
                using (var writer = new StreamWriter(path, false, new System.Text.UTF8Encoding(true)))
                {
                    // LastRowNum is the zero-based index of the last row, so when there are no
                    // data rows only the header line is written.
                    for (int r = 0; r <= sheet.LastRowNum; r++)
                    {
                        var cells = new List<string>();
                        for (int c = 0; c < Columns.Count; c++)
                        {
                            string text = sheet.GetRow(r).GetCell(c).ToString();
                            // For example, the text a"b,c is written as "a""b,c".
                            cells.Add(text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"");
                        }
                        writer.WriteLine(string.Join(",", cells));
                    }
                }
                return;
            }

            // FileMode.Create overwrites any existing file at the path.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }
}
