/*
 * Maintains the partition (area) rows of one price list, identified by Id, in a DataTable that a
 * grid edits, and sends changes to the server. Query fills Data from t_area, and Add and Import
 * add rows to that table. Save splits the selected rows into an update batch and an add batch by
 * each row's PRICE_ID, while Delete posts one request per selected row. Import, Add and Save work
 * on the existing table and need Data to be non-null, as does Delete when Id is non-zero. Row, Des
 * and Status follow the grid's current row; SaveDataDes holds the full destination list and
 * DataDes the filtered list shown in the drop-down.
 */
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class PriceListAreaSettingViewModel : NotificationObject
    {
        /// <summary>
        /// Starts true so editing is allowed before any row is picked; PriceSelect then sets it for
        /// each row.
        /// </summary>
        private bool _isEditable = true;
        /// <summary>
        /// The price list whose areas are shown: Query filters on it, Save writes it into every
        /// payload, and Delete sends it with each name.
        /// </summary>
        public int Id { get; set; }
        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                // Editable is derived from Row and has no setter, so the Row setter also raises
                // Editable to refresh bindings.
                _row = value;
                RaisePropertyChanged("Row");
                RaisePropertyChanged("Editable");
            }
        }

        public bool Editable
        {
            get { return Row != null; }
        }

        /// <summary>
        /// DataDes is what the drop-down lists; SaveDataDes keeps the full list that SelectDes
        /// filters from and restores when the search text is blank.
        /// </summary>
        private List<Destination> _dataDes;
        public List<Destination> DataDes
        {
            get { return _dataDes; }
            set { _dataDes = value; RaisePropertyChanged("DataDes"); }
        }
        private List<Destination> _saveDataDes;
        public List<Destination> SaveDataDes
        {
            get { return _saveDataDes; }
            set { _saveDataDes = value; RaisePropertyChanged("SaveDataDes"); }
        }

        private bool _isDropDownOpen;
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }
        private string _des;
        public string Des
        {
            // The getter, not the setter, writes the text into the current row's NAME column, so
            // the row changes only when something reads Des while it is non-empty and a row is
            // selected.
            get
            {
                if (!string.IsNullOrEmpty(_des))
                {
                    if (Row != null)
                    {
                        Row["NAME"] = _des;
                    }
                }
                return _des;
            }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                RaisePropertyChanged("IsEditable");
            }
        }
        public int? Status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("Status"); }
        }
        /// <summary>
        /// Starts at 1, the same STATUS that Add and Import give to new rows.
        /// </summary>
        private int? _status = 1;
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand PriceSelectedCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand SelectStatusCommand { get; private set; }

        public PriceListAreaSettingViewModel()
        {
            SaveDataDes = new DynamicDataProvider().Destination;
            // DataDes starts with the full list, so the drop-down shows every destination before
            // any search.
            DataDes = new DynamicDataProvider().Destination;
            QueryCommand = new DelegateCommand(Query);
            AddCommand = new DelegateCommand(Add);
            SaveCommand = new DelegateCommand(Save);
            DeleteCommand = new DelegateCommand(Delete);
            SelectDesCommand = new DelegateCommand(SelectDes);
            PriceSelectedCommand = new DelegateCommand(PriceSelect);
            ExportCommand = new DelegateCommand(Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            SelectStatusCommand = new DelegateCommand(SelectStatus);
        }

        public void Query()
        {
            // is_valid is 1 when a t_des row has the same name as the area and 0 otherwise; the
            // left join keeps unmatched areas, and a name that matches several t_des rows yields
            // one result row per match.
            string sql = @"
                select t.area_id,
                       t.status,
                       t.name,
                       t.charged_mark,
                       t.estimated_time,
                       t.weight_limit,
                       t.length_limit,
                       t.volume_limit,
                       t.description,
                       t.price_id,
                       (case when t2.id is null then 0 else 1 end) as is_valid
                  from t_area t
                  left join t_des t2
                    on t.name = t2.name
                 where t.price_id = ?
                ";
            // Id binds to the single ? placeholder. The returned table replaces Data outright, so
            // unsaved edits and imported rows are dropped.
            Data = DataRequest.Query(sql, new object[] { Id }, DataColumnUtils.IsSelectedDefaultFalse, true);
        }

        public void Save()
        {
            // Only rows whose IsSelected text parses as true are saved, and bool.Parse accepts
            // only the texts true or false, in any letter case.
            List<DataRow> rows = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            int? priceId = 0;
            // Collects one line per failed check across all selected rows; any line blocks both
            // requests.
            string mes = "";
            if (rows.Count > 0)
            {
                List<dynamic> list = new List<dynamic>();
                List<dynamic> stored = new List<dynamic>();
                foreach (DataRow row in rows)
                {
                    // A row's own PRICE_ID puts it in the update batch (stored) or the add batch,
                    // while each payload entry gets Id as its priceId.
                    priceId = Converter.Convert<int?>(row["PRICE_ID"]);
                    dynamic dynamic = new
                    {
                        areaId = Converter.Convert<int?>(row["AREA_ID"]),
                        name = Converter.Convert<string>(row["NAME"]),
                        status = Converter.Convert<string>(row["STATUS"]),
                        estimatedTime = Converter.Convert<string>(row["ESTIMATED_TIME"]),
                        weightLimit = Converter.Convert<decimal?>(row["WEIGHT_LIMIT"]),
                        lengthLimit = Converter.Convert<decimal?>(row["LENGTH_LIMIT"]),
                        volumeLimit = Converter.Convert<decimal?>(row["VOLUME_LIMIT"]),
                        priceId = Converter.Convert<int?>(Id),
                        description = Converter.Convert<string>(row["DESCRIPTION"]),
                        chargedMark = Converter.Convert<string>(row["CHARGED_MARK"])
                    };
                    // Checks run per row, so two rows lacking a name give two identical lines.
                    if (string.IsNullOrWhiteSpace(dynamic.name))
                    {
                        mes += Language.Get("Lang.Alert.Required", "Lang.Des") + "\r\n";
                    }
                    // An areaId of 0 and a missing areaId both produce the same partition-required
                    // line.
                    if (dynamic.areaId == 0)
                    {
                        mes += Language.Get("Lang.Alert.Required", "Lang.Partition") + "\r\n";
                    }
                    if(dynamic.areaId == null)
                    {
                        mes += Language.Get("Lang.Alert.Required", "Lang.Partition") + "\r\n";
                    }
                    (priceId > 0 ? stored : list).Add(dynamic);
                }
                // Nothing is posted while any selected row fails validation.
                if(!string.IsNullOrEmpty(mes))
                {
                    System.Windows.MessageBox.Show(mes);
                }
                else
                {
                    // Rows that already have a positive PRICE_ID are stored and go to update.
                    // Imported or newly added rows have no PRICE_ID and go to addBatch.
                    if (stored.Count > 0)
                    {
                        try
                        {
                            var json = JsonConvert.SerializeObject(stored);
                            // The update batch is posted first, and its outcome does not stop the
                            // add batch below. A successful update reloads Data, but the add batch
                            // was already built from the rows selected before the reload.
                            Result<int?> res = DataRequest.Post<int?>("/area/update", json, 1000 * 60, true);
                            if (res.Status == "success")
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                                Query();
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.UpdateFailed") + res.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                    }
                    if (list.Count > 0)
                    {
                        try
                        {
                            var json = JsonConvert.SerializeObject(list);
                            Result<int?> res = DataRequest.Post<int?>("/area/addBatch", json, 1000 * 60, true);
                            if (res.Status == "success")
                            {
                                System.Windows.MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                                Query();
                            }
                            else
                            {
                                // A failed add shows its message in a TextWindow dialog instead of
                                // a message box.
                                TextWindow tw = new TextWindow();
                                tw.Text = Language.Get("Lang.SaveFailed") + res.Message;
                                tw.ShowDialog();
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            else
            {
                // Reached when no row has IsSelected true.
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
            
        }

        public void PriceSelect()
        {
            if (Row != null)
            {
                Des = Converter.Convert<string>(Row["NAME"]);
                Status = Converter.Convert<int?>(Row["STATUS"]);
                // Rows without a PRICE_ID value, such as rows from Add, stay editable; rows that
                // have one are locked.
                if (! Converter.Convert<int?>(Row["PRICE_ID"]).HasValue)
                {
                    IsEditable = true;
                }
                else
                {
                    IsEditable = false;
                }
            }
        }

        public void Import()
        {
            // Rows are cleared before the file dialog opens, so cancelling the dialog still leaves
            // an empty grid.
            Data.Rows.Clear();
            string sqlString = string.Empty;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Excel文件|*.xls;*.xlsx";
            if (dlg.ShowDialog() == true)
            {
                //创建目的地中文转码表对照 数据slect查询地址中文转码，只有下载模板中列头显示中文，实际读取的时候是英文数据名读取
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add(Language.Get("Lang.Des"), "NAME");
                dict.Add(Language.Get("Lang.Partition"), "AREA_ID");
                dict.Add(Language.Get("Lang.ExpectArrivalTime"), "ESTIMATED_TIME");
                dict.Add(Language.Get("Lang.LimitWeight"), "WEIGHT_LIMIT");
                dict.Add(Language.Get("Lang.LimitLength"), "LENGTH_LIMIT");
                dict.Add(Language.Get("Lang.LimitVolume"), "VOLUME_LIMIT");
                dict.Add(Language.Get("Lang.Instructions"), "DESCRIPTION");
                dict.Add(Language.Get("Lang.IsPowered"), "CHARGED_MARK");
                dict.Add("IsSelected", "IsSelected");
                dict.Add("STATUS", "STATUS");
                dict.Add("", "PRICE_ID");

                // This read runs before the try block, so an error while reading the file is not
                // reported through the ExcelError message below.
                DataTable dt = ExcelHelper.ExcelToTable(dlg.FileName, dict);
                // 目的地不存在的行不进入表格
                List<DataRow> notExist = new List<DataRow>();
                try
                {
                    //开始读取上传的excel文件中的数据 
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Every imported row gets STATUS 1, whatever the sheet holds.
                        dt.Rows[i]["STATUS"] = 1;

                        string NAME = string.Empty;
                        Dictionary<string, dynamic> Dicttemp = new Dictionary<string, dynamic>();

                        // 目的地

                        if (!string.IsNullOrWhiteSpace(dt.Rows[i]["NAME"].ToString()))
                        {
                            // Names are trimmed; a blank cell leaves NAME empty, and the lookup
                            // below still runs with it.
                            var wu = dt.Rows[i]["NAME"].ToString().Trim();
                            NAME = wu;
                        }
                     
                        //根据目的地名称获取数据库对应的数据
                        string sql = @"
                                                select 
                                                t.id,
                                                t.name
                                                from t_des t 
                                                where
                                                t.status = 1 and t.name=? order by t.name asc";
                        // One lookup per sheet row, against active destinations (status 1) with
                        // exactly that name.
                        Dicttemp = DataRequest.QueryDictionary(sql, new object[] { NAME }, true);
                        //判断目的地是否写的正确
                        if (Dicttemp["NAME"] == null)
                        {

                            // Unmatched rows are listed in sqlString and queued for removal;
                            // removing them here would shift the indexes the loop walks.
                            sqlString += string.Format(dt.Rows[i]["NAME"].ToString() + ":" + Language.Get("Lang.Alert.NotExist", "Lang.Des") + "\r\n");
                            notExist.Add(dt.Rows[i]);
                        }
                       
                        else
                        {
                            // Data points at the imported table as soon as one row matches; if
                            // none match, Data keeps the cleared table.
                            Data = dt;
                        }
                    }
                    // Unmatched rows leave the table only after the loop. Data is the same table
                    // object, so the grid loses them as well.
                    notExist.ForEach(dt.Rows.Remove);
                    if (!string.IsNullOrEmpty(sqlString))
                    {
                        TextWindow ttf = new TextWindow();
                        ttf.Text = sqlString;
                        ttf.ShowDialog();
                    }

                }
                catch (Exception ex)
                {
                    // An error ends the loop before the removal step, so rows flagged so far stay
                    // in the table.
                    System.Windows.MessageBox.Show(Language.Get("Lang.ExcelError") + ex.Message);
                    return;
                }
            }
        }

        public void Export()
        {
            if (Data == null)
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            // Writes the eight columns and header texts that Import's dictionary maps, leaving out
            // STATUS, PRICE_ID and IsSelected.
            List<Export.ExcelGridTextColumn> listtext = new List<Export.ExcelGridTextColumn>();
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Des"), "NAME"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Partition"), "AREA_ID"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.ExpectArrivalTime"), "ESTIMATED_TIME"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.LimitWeight"), "WEIGHT_LIMIT"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.LimitLength"), "LENGTH_LIMIT"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.LimitVolume"), "VOLUME_LIMIT"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Instructions"), "DESCRIPTION"));
            listtext.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.IsPowered"), "CHARGED_MARK"));
            ExportUtils.ToExcel(Data, listtext, Language.Get("Lang.SetPartition"));
        }

        public void DownloadTemplate()
        {
            string Name = Language.Get("Lang.AreaTemplate");

            // The path is the working directory plus the localized template name, and the same
            // text is passed as the template name.
            string DesFilePath = Directory.GetCurrentDirectory() + string.Format(@"\{0}", Language.Get("Lang.AreaTemplate"));
            ExportUtils.DownloadTemplate(Name, DesFilePath);
        }

        public void SelectStatus()
        {
            // Needs a selected row, since the indexer is called on Row directly.
            Row["STATUS"] = Status;
        }

        public void Add()
        {

            // Only STATUS is set to 1 and PRICE_ID is left unset, so once selected the row goes to
            // addBatch on Save.
            DataRow dr = Data.NewRow();
            dr["STATUS"] = 1;

            Data.Rows.Add(dr);
        }

        public void Delete()
        {
            string msg = "";

            // With Id 0 nothing is deleted and no message is shown.
            if (Id == 0)
            {

            }
            else
            {
                List<DataRow> list = new List<DataRow>();
                foreach (DataRow dataRow in Data.Rows)
                {
                    // Rows are gathered first because removing from Data.Rows inside this foreach
                    // would break the enumeration; only values equal to the string True match.
                    if (dataRow["IsSelected"].Equals("True"))
                    {
                        list.Add(dataRow);
                    }
                }
                foreach (DataRow i in list)
                {
                    // The server is told which area to delete by name plus price list id, with one
                    // request per row.
                    var body = new
                    {
                        name = i["NAME"] == null ? "" : i["NAME"].ToString(),
                        priceId = Id,
                    };
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(body);
                    Result<int?> res = DataRequest.Post<int?>("/area/delete", json, 1000 * 60, true);
                    if (res.Status == "success")
                    {
                        // Successful rows are removed locally without a reload. Failed rows stay,
                        // and their names and messages are joined into one message box.
                        Data.Rows.Remove(i);
                    }
                    else
                    {
                        msg += (i["NAME"] == null ? "" : i["NAME"].ToString()) + res.Message + "\r\n";
                    }
                }
                if (msg != "")
                {
                    System.Windows.MessageBox.Show(msg);
                }
            }
        }
        private void SelectDes()
        {
            try
            {
                // Blank search text restores the full list.
                if (string.IsNullOrWhiteSpace(Des))
                {
                    DataDes = SaveDataDes;
                }
                else
                {
                    var s = Des.ToCharArray();
                    // Each pass overwrites DataDes, so only the last character decides the filter.
                    // If it lies in the CJK range 0x4E00 to 0x9FBB, names are searched with Des as
                    // typed; otherwise codes are searched with Des upper-cased and trimmed. For ab
                    // followed by a CJK character the name filter runs, and for a CJK character
                    // followed by ab the code filter runs.
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i] >= 0x4e00 && s[i] <= 0x9fbb)
                        {
                            DataDes = SaveDataDes.Where(p => p.Name.Contains(Des)).ToList();
                        }
                        else
                        {
                            DataDes = SaveDataDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();
                        }
                    }


                }

                // The drop-down opens after every search, even when nothing matches.
                IsDropDownOpen = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        public void Cancel(System.Windows.Window window)
        {
            window.Close();
        }

    }

    /// <summary>
    /// A plain field container whose field names match the camelCase keys of the area JSON
    /// payloads. It also has memo, which Save's payloads do not carry, and its ids and limits are
    /// not nullable.
    /// </summary>
    public class AreaAddParam
    {
        public int areaId;
        public string name;
        public string memo;
        public string estimatedTime;
        public decimal weightLimit;
        public decimal lengthLimit;
        public decimal volumeLimit;
        public int priceId;
        public string description;
    }
}
