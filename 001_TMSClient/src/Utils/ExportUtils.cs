/*
 * Connects the UI to Excel through file dialogs. ToExcel passes a table to the modal export
 * window. The two DownloadTemplate overloads either copy a template file that ships with the app
 * or write an Excel file that holds only the header row. ImportExcel lets the user choose a file
 * and reads it with ExcelHelper.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using Export;
using Microsoft.Win32;
using TMS.Client.ViewModels.WIN;
using TMS.Client.Views.WIN;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 导出, 导入和模板下载
    /// </summary>
    public class ExportUtils
    {
        /// <summary>
        /// 打开导出窗口, 把表按列导出到 Excel (勾选的行, 没有勾选时确认后导出全部)
        /// </summary>
        public static void ToExcel(DataTable data, List<ExcelGridTextColumn> columns, string name)
        {
            if (data == null)
            {
                MessageBox.Show(Language.Get("Lang.NoDataToExport"));
                return;
            }
            if (!data.Columns.Contains("IsSelected"))
            {
                // The column is added to a copy, so the caller's table keeps its original schema.
                data = data.Copy();
                data.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
            }
            ExportWindow window = new ExportWindow();
            // The export window's view model receives the data, the columns and the name before
            // the window is shown.
            var model = window.DataContext as ExportViewModel;
            model.DataSouce = data;
            model.Columns = columns;
            model.Name = name;
            // ShowDialog blocks until the export window is closed.
            window.ShowDialog();
        }

        /// <summary>
        /// 下载程序目录下的模板文件: 选择保存位置后复制过去
        /// </summary>
        public static void DownloadTemplate(string fileName, string filePath)
        {
            if (!File.Exists(filePath))
            {
                MessageBox.Show(Language.Get("Lang.TemplateNotFound") + ": " + filePath);
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = fileName;
            // The filter uses the template's own extension, so the copy keeps the same format.
            dialog.Filter = "Excel|*" + Path.GetExtension(filePath);
            if (dialog.ShowDialog() == true)
            {
                // Overwrites any existing file at the path the user chose in the dialog.
                File.Copy(filePath, dialog.FileName, true);
                MessageBox.Show(Language.Get("Lang.DownloadSuccess"));
            }
        }

        /// <summary>
        /// 下载模板: 只有表头的 Excel
        /// </summary>
        public static void DownloadTemplate(List<ExcelGridTextColumn> columns, string name)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = name;
            dialog.Filter = "Excel|*.xls";
            dialog.DefaultExt = "xls";
            if (dialog.ShowDialog() == true)
            {
                // The grid is given no rows, so the file holds only the header row built from the
                // columns.
                ExcelGrid grid = new ExcelGrid();
                grid.Columns.AddRange(columns);
                grid.ToExcel(dialog.FileName, name);
                MessageBox.Show(Language.Get("Lang.DownloadSuccess"));
            }
        }

        /// <summary>
        /// 选择 Excel 文件导入: columns 把表头文字对应到列名; 取消时返回 null
        /// </summary>
        public static DataTable ImportExcel(Dictionary<string, string> columns)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel|*.xls;*.xlsx";
            if (dialog.ShowDialog() != true)
            {
                return null;
            }
            // The first sheet is read. A missing sheet or a bad file throws from ExcelHelper, and
            // the exception is not caught here.
            return ExcelHelper.ExcelToTable(dialog.FileName, columns);
        }
    }
}
