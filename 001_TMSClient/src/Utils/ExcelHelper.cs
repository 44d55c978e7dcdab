/*
 * Reads one Excel sheet into a DataTable. The caller's dictionary maps header text to column
 * names, and its values become the table's columns in dictionary order. The sheet's first row is
 * scanned to find which sheet column holds each known header. Every later row is then read through
 * CellText, which turns each cell into a string, and the value is stored under the mapped column
 * name. The overload without a sheet name reads the first sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace TMS.Client.Utils
{
    /// <summary>
    /// Excel 读取
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// 读取 Excel (.xls/.xlsx) 为 DataTable: 第一行是表头, columns 把表头文字对应到列名;
        /// 表中没有的表头得到空列, 全空的行跳过
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="columns">表头文字 -> 列名</param>
        /// <param name="sheetName">工作表名, 为空时取第一个工作表</param>
        public static DataTable ExcelToTable(string fileName, Dictionary<string, string> columns, string sheetName)
        {
            IWorkbook workbook;
            // FileShare.ReadWrite lets the file be read even while another program has it open for
            // writing.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The whole workbook is loaded here and the stream is closed right after.
                // WorkbookFactory chooses between the .xls and .xlsx formats.
                workbook = WorkbookFactory.Create(stream);
            }
            ISheet sheet = string.IsNullOrEmpty(sheetName) ? workbook.GetSheetAt(0) : workbook.GetSheet(sheetName);
            if (sheet == null)
            {
                // The exception message is the sheet name that could not be found.
                throw new ArgumentException(sheetName);
            }

            DataTable table = new DataTable();
            foreach (var column in columns)
            {
                // 勾选列 IsSelected 与查询结果的一样默认不勾选
                table.Columns.Add(column.Value == "IsSelected" ? DataColumnUtils.IsSelectedDefaultFalse : new DataColumn(column.Value));
            }

            //表头位置
            var indexes = new Dictionary<string, int>();
            // The header is the first physical row of the sheet. A sheet with no rows gives a
            // table that has columns but no rows.
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
            {
                return table;
            }
            // FirstCellNum is -1 when the row has no cells, hence the c >= 0 check. LastCellNum is
            // one past the last cell, hence the strict <.
            for (int c = header.FirstCellNum; c >= 0 && c < header.LastCellNum; c++)
            {
                string title = CellText(header.GetCell(c)).Trim();
                // Titles are trimmed before they are looked up. If a title appears twice, the
                // leftmost column is used.
                if (columns.ContainsKey(title) && !indexes.ContainsKey(title))
                {
                    indexes.Add(title, c);
                }
            }

            // Data starts on the row right after the header, and LastRowNum is inclusive. Missing
            // rows in between come back as null and are skipped.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                DataRow dataRow = table.NewRow();
                bool empty = true;
                foreach (var column in columns)
                {
                    int c;
                    // A mapped header that is not in the sheet is skipped, so that column keeps
                    // its default value in every row.
                    if (!indexes.TryGetValue(column.Key, out c))
                    {
                        continue;
                    }
                    string text = CellText(row.GetCell(c));
                    // Empty text is not written, so the cell keeps the column default.
                    // Whitespace-only text counts as content and keeps the row.
                    if (text.Length > 0)
                    {
                        dataRow[column.Value] = text;
                        empty = false;
                    }
                }
                // A row is added only if at least one mapped cell has text. Cells under headers
                // not in the dictionary do not count.
                if (!empty)
                {
                    table.Rows.Add(dataRow);
                }
            }
            return table;
        }

        public static DataTable ExcelToTable(string fileName, Dictionary<string, string> columns)
        {
            return ExcelToTable(fileName, columns, null);
        }

        private static string CellText(ICell cell)
        {
            if (cell == null)
            {
                return "";
            }
            // For a formula, the result cached in the file is used, and the formula is not
            // evaluated again.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return cell.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // A numeric cell is formatted by double.ToString, so a stored 3.0 becomes "3".
                    return cell.NumericCellValue.ToString();
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.String:
                    return cell.StringCellValue ?? "";
                default:
                    // Blank, error and other cell types all become "".
                    return "";
            }
        }
    }
}
