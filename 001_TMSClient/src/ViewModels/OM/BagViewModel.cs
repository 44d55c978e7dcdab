/*
 * Loads per-package totals for one main waybill and prints bag labels for the packages the user
 * ticks. Query groups the waybill's item rows by package number and puts the result in DataTable.
 * Print reads the ticked rows from that same DataTable, so Query must have filled it first. Print
 * then asks the user for paper and template in a PrintWindow and posts the package numbers to
 * "/label/bag". The base64 PDF that comes back is written under a DownloadTemplate folder in the
 * current directory and opened in the default viewer.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.OM
{
    public class BagViewModel : NotificationObject
    {
        #region Commands
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }
        #endregion

        #region Props
        private int? _mubId;

        /// <summary>
        /// Main waybill id used in Query's where clause; while it is null, Query does nothing.
        /// </summary>
        public int? MubId
        {
            get { return _mubId; }
            set { _mubId = value; RaisePropertyChanged("MubId"); }
        }
        private DataTable _dataTable;

        /// <summary>
        /// Grid source; Print reads its "IsSelected" and "PACKAGE_NUM" columns, and each IsSelected
        /// value must parse as a bool.
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        #endregion

        #region RelayCommand
        public BagViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            PrintCommand = new DelegateCommand(Print);
        }
        #endregion

        #region Funcs
        public void Query()
        {
            try
            {
                if (MubId != null)
                {
                    // One result row per package_num. Weight comes through a left join, so items
                    // with no order row add nothing to the sum. total_ticket counts distinct
                    // waybills and total_pieces counts every item row. With items for waybills A,
                    // A and B in one package (one order row each), that gives 2 tickets and 3
                    // pieces.
                    var sql = $@"
                                             select t.package_num,
                                                   sum(o.weight) total_weight,
                                                   count(distinct(t.waybill_num)) total_ticket,
                                                   count(t.waybill_num) total_pieces,
                                                   max(t.modify_date) modify_date
                                              from T_MAIN_WAYBILL_ITEM t
                                              left join t_order o on t.waybill_num = o.waybill_num
                                            where t.mwb_id={MubId} 
                                            group by t.package_num";
                    var dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                    // An empty result leaves the previous DataTable in place rather than clearing
                    // the grid.
                    if (dt.Rows.Count > 0)
                        DataTable = dt;
                }
            }
            catch (Exception ex)
            {
                // Query errors are shown to the user rather than thrown to the command.
                MessageBox.Show(ex.Message);
            }
        }

        private void Print()
        {
            try
            {
                //获取需要打印的数据
                var packages = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) == true && i["PACKAGE_NUM"].ToString() != "").Select(i => i["PACKAGE_NUM"].ToString()).ToList();
                // packages is null when DataTable has not been loaded and empty when no row is
                // ticked; either case stops here with a prompt. The filter drops rows with a null
                // PACKAGE_NUM, because DBNull.ToString() gives "". An IsSelected value that
                // bool.Parse cannot read throws and ends in the outer catch.
                if (packages == null || packages.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.BagNumber"));
                    return;
                }
                // Package numbers are copied into an array so they can be joined into one
                // comma-separated value.
                string[] strArray = new string[packages.Count];
                if (packages.Count > 0)
                {
                    for (int i = 0; i < packages.Count; i++)
                    {
                        strArray[i] = packages[i].ToString();
                    }
                }
                var param = new Dictionary<string, dynamic>();

                // Configures the shared print dialog to show the paper-size and template choices
                // for type "MAIN_ORDER".
                var win = new PrintWindow();
                (win.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (win.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (win.DataContext as PrintViewModel).Type = "MAIN_ORDER";
                // ShowDialog blocks until the dialog closes; only a true result goes on to print,
                // and cancel ends silently.
                var dialogResult = win.ShowDialog();
                if (dialogResult == true)
                {
                    // Paper size, order source and label name are read back from the dialog's view
                    // model after it closes.
                    var paperSize = (win.DataContext as PrintViewModel).PaperSize;
                    var orderSource = (win.DataContext as PrintViewModel).OrderSource;
                    var labelName = (win.DataContext as PrintViewModel).LableName;
                    // For ticked packages P1 and P2, this sends "P1,P2" under the key
                    // "waybillNum".
                    var ids = string.Join(",", strArray);
                    param.Add("waybillNum", ids);
                    param.Add("size", paperSize);
                    param.Add("type", "PDF");
                    param.Add("source", orderSource);
                    param.Add("labelName", labelName);
                    // count is serialised as a JSON null.
                    param.Add("count", null);
                    var paramJson = JsonConvert.SerializeObject(param);
                    var result = DataRequest.Post<string>("/label/bag", paramJson, alert: true);
                    // Success needs both a "success" status and a non-empty payload, which is read
                    // as a base64-encoded PDF.
                    if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
                    {
                        var exeFullName = System.Environment.CurrentDirectory;
                        string path = exeFullName + "\\DownloadTemplate";
                        // The file name carries a timestamp to the second, so a second print in
                        // the same second reuses the name and overwrites the file.
                        string file = path + "\\装袋标签-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                        // Turns spaces back into '+', which form or URL encoding turns into
                        // spaces. Without this, FromBase64String would skip the spaces as
                        // whitespace and decode the wrong bytes.
                        result.Data = result.Data.Replace(' ', '+');
                        // Bad base64 throws here, before the inner try, so the outer catch reports
                        // it.
                        System.IO.MemoryStream stream = new System.IO.MemoryStream(Convert.FromBase64String(result.Data));
                        byte[] bytes = stream.ToArray();
                        try
                        {
                            //创建文件夹
                            bool exists = System.IO.Directory.Exists(path);
                            if (!exists)
                            {
                                System.IO.Directory.CreateDirectory(path);
                            }
                            // Creates and closes an empty file first; the FileMode.Create stream
                            // below truncates it and writes the PDF bytes.
                            System.IO.FileStream fileStream = System.IO.File.Create(file);
                            fileStream.Close();
                            using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                fs.Write(bytes, 0, bytes.Length);
                                //清空缓冲区
                                fs.Flush();
                                //关闭流
                                fs.Close();
                            }
                            // The file is loaded with Spire.Pdf before it is opened, so bytes that
                            // are not a readable PDF throw here and show a message instead of
                            // launching the viewer.
                            PdfDocument doc = new PdfDocument();
                            doc.LoadFromFile(file);
                            // Starting a file path opens it with the application the system
                            // associates with .pdf.
                            System.Diagnostics.Process.Start(file);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // The server's message is appended to the localized failure text.
                        MessageBox.Show(Language.Get("Lang.PrintFail") + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
