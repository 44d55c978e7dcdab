/*
 * Lets a user build a list of waybill numbers with cost amounts and submit them all under one
 * chosen cost type. The constructor reads the allowed cost types from the t_config row keyed
 * 'cost.type' into Data. It also prepares DataAmount as the editable grid with Number, Amount and
 * IsSelected columns. Rows reach DataAmount by hand through AddLine or in bulk through Import from
 * an Excel sheet, and leave it through DeleteLine. Export and DownloadTemplate move the same two
 * columns out to Excel, and Save turns the non-blank rows into a JSON array and posts it, closing
 * the dialog with a true result on success.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    internal class BulkAddCostViewModel : NotificationObject
    {
        
        /// <summary>
        /// Holds the cost type choices in a single Name column, one row per comma-separated entry
        /// of the config value.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// The grid being edited. Save, Export, Import and DeleteLine all work on whatever table
        /// this field holds at the time, so replacing it (as AddLine does) changes what they see.
        /// </summary>
        private DataTable _dataAmount;
        private string _costType; //成本类型
        private string _apportionType; // 分摊方式
        private decimal _amount; // 总价
        private string _waybillNum; // 运单号

        /// <summary>
        /// 保存按钮
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// 下载模板按钮
        /// </summary>
        public DelegateCommand DownloadTemplateCommand { get; private set; }

        /// <summary>
        /// 导入按钮
        /// </summary>
        public DelegateCommand ImportCommand { get; private set; }

        /// <summary>
        /// 导出按钮
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// 添加按钮
        /// </summary>
        public DelegateCommand AddLineCommand { get; private set; }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// 列表
        /// </summary>
        public DataTable Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        public DataTable DataAmount
        {
            get
            {
                return _dataAmount;
            }
            set
            {
                _dataAmount = value;
                this.RaisePropertyChanged("DataAmount");
            }
        }
        /// <summary>
        /// 成本类型
        /// </summary>
        public string CostType
        {
            get
            {
                return _costType;
            }
            set
            {
                _costType = value;
                this.RaisePropertyChanged("CostType");
            }
        }

        /// <summary>
        /// 分摊方式
        /// </summary>
        public string ApportionType
        {
            get
            {
                return _apportionType;
            }
            set
            {
                _apportionType = value;
                this.RaisePropertyChanged("ApportionType");
            }
        }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                this.RaisePropertyChanged("Amount");
            }
        }

        /// <summary>
        /// 运单号
        /// </summary>
        public string WaybillNum
        {
            get
            {
                return _waybillNum;
            }
            set
            {
                _waybillNum = value;
                this.RaisePropertyChanged("WaybillNum");
            }
        }


        public BulkAddCostViewModel()
        {
            
            // Reads one config value that is split on commas below; for example a value of 'a,b,c'
            // becomes three rows in Data. If the query returns null, Split throws and the view
            // model is not created.
            string sql = String.Format("select t.value from t_config t where t.key='cost.type'");
            string costTypeValue = DataRequest.QueryOne<string>(sql);
            string[] costTypeValueArray = costTypeValue.Split(',');
            Data = new DataTable();
            Data.Columns.Add("Name", typeof(string));
            foreach (string type in costTypeValueArray)
            {
                var row = Data.NewRow();
                row["Name"] = Converter.Convert<string>(type);
                Data.Rows.Add(row);
            }

            #region 数据列
            // Number is text but Amount is decimal, so any value written into Amount, typed or
            // imported, has to convert to a decimal when it is assigned.
            this.DataAmount = new DataTable();
            DataAmount.Columns.Add("Number", typeof(string));
            DataAmount.Columns.Add("Amount", typeof(decimal));
            DataAmount.Columns.Add("IsSelected", typeof(bool));
            #endregion

           
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            ImportCommand = new DelegateCommand(Import);
            ExportCommand = new DelegateCommand(Export);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
        }

        /// <summary>
        /// 添加行
        /// </summary>
        public void AddLine()
        {
            DataRow newLine = DataAmount.NewRow();
            // The string is assigned to the bool IsSelected column and converted there, so a new
            // row starts unselected and DeleteLine leaves it alone.
            newLine["IsSelected"] = "False";
            // After the row is added, the table is replaced by a copy from its default view so
            // that the DataAmount setter raises a change notice and the bound grid shows the new
            // row.
            DataAmount.Rows.Add(newLine);
            //界面加行
            DataAmount = DataAmount.DefaultView.ToTable();
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public void DeleteLine()
        {

            // Selected rows are gathered first and removed in a second loop, because removing from
            // Rows while the foreach enumerates it would throw.
            List<DataRow> isSelected = new List<DataRow>();
            //界面删除
            foreach (DataRow row in this.DataAmount.Rows)
            {
                // Compares the text form of the cell, so a bool true, whose text is "True",
                // matches; a DBNull cell gives empty text and the row is kept.
                if (row["IsSelected"].ToString().Equals("True"))
                {
                    isSelected.Add(row);
                }
            }

            foreach (DataRow row in isSelected)
            {
                this.DataAmount.Rows.Remove(row);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            // 验证 列表不能为空，

            if (DataAmount.Rows.Count == 0)
            {
                // An empty grid ends Save silently, with no message, and the dialog stays open.
                return;
            }
            // 输入验证
            if (string.IsNullOrEmpty(CostType))
            {
                // The cost type is checked only after the empty-grid test, so with no rows a
                // missing type produces no message.
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.CostType"));
                return;
            }


            List<Dictionary<string, object>> costList = new List<Dictionary<string, object>>();
            foreach (DataRow row in this.DataAmount.Rows)
            {
                // Rows with a blank or missing waybill number are dropped rather than rejected. If
                // every row is blank, an empty JSON array is still posted.
                if (string.IsNullOrWhiteSpace(Converter.Convert<string>(row["Number"])))
                {
                    continue;
                }
                Dictionary<string, object> costItem = new Dictionary<string, object>();
                costItem.Add("costType", CostType);
                costItem.Add("amount", row["Amount"]);
                costItem.Add("waybillNum", row["Number"]);
                costList.Add(costItem);
            }

            try
            {
                // Each entry serializes as an object with costType, amount and waybillNum keys,
                // and every entry shares the one CostType chosen in the form.
                string body = JsonConvert.SerializeObject(costList);

                Result<int?> result = DataRequest.Post<int?>("/fm/cost/add", body);

                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult on a window opened with ShowDialog closes it and hands
                    // true back to the caller.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed")+result.Message);
                }

            }
            catch (Exception ex)
            {
                // Failures while serializing or posting are shown as the exception text, and the
                // dialog stays open so the user can retry.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }


        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownloadTemplate()
        {
            string fileName = Language.Get("Lang.BatchAddCostTemplate");
            // The template is written into the process's current directory, under the same
            // localized name that is passed as fileName.
            string filePath = Directory.GetCurrentDirectory() + String.Format("\\{0}", Language.Get("Lang.BatchAddCostTemplate"));
            ExportUtils.DownloadTemplate(fileName, filePath);
        }

        /// <summary>
        /// 导入
        /// </summary>
        public void Import()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";

            if (dialog.ShowDialog() == true)
            {
                // Keys are the localized header texts and values are the DataAmount column names
                // they feed.
                Dictionary<string, string> cols = new Dictionary<string, string>();
                cols.Add(Language.Get("Lang.Number"), "Number");
                cols.Add(Language.Get("Lang.Money"), "Amount");
                DataTable importDataTable = ExcelHelper.ExcelToTable(dialog.FileName, cols);

                try
                {
                    // Imported rows are appended after any rows already in the grid rather than
                    // replacing them.
                    for (int i = 0; i < importDataTable.Rows.Count; i++)
                    {
                        var row = DataAmount.NewRow();
                        row["Number"] = importDataTable.Rows[i]["Number"] == null ? "" : importDataTable.Rows[i]["Number"].ToString();
                        // The amount is written as text into the decimal Amount column, where it
                        // is converted. An empty or non-numeric cell throws, the catch below
                        // reports it, and rows added before that point stay in the grid.
                        row["Amount"] = importDataTable.Rows[i]["Amount"] == null ? "" : importDataTable.Rows[i]["Amount"].ToString();
                        DataAmount.Rows.Add(row);
                    }
                }
                catch (System.Exception e)
                {
                    MessageBox.Show(Language.Get("Lang.ExcelError") + e.Message);
                }
            }
        }



        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            List<ExcelGridTextColumn> cols = new List<ExcelGridTextColumn>();
            cols.Add(new ExcelGridTextColumn(Language.Get("Lang.Number"), "Number"));
            cols.Add(new ExcelGridTextColumn(Language.Get("Lang.Money"), "Amount"));
            // Only Number and Amount go into the sheet; the IsSelected column is left out.
            ExportUtils.ToExcel(DataAmount, cols, Language.Get("Lang.BatchAddCost"));
        }

    }
}
