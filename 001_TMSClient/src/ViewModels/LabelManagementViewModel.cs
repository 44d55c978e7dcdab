/*
 * Manages label templates. Query loads every label row into Data, with the template's byte length
 * but not its content. SelectionChange copies the selected Row into the editable properties, and
 * Add, Delete and Save act on those properties. Id decides the path: a null Id marks a row added
 * locally and not yet stored, so Save posts it as new and Delete drops it without a server call.
 * Template bytes are loaded only when needed, from a local PDF in SelectFile or from the server in
 * Save and Download, and LocalTemplateFile holds them until the next SelectionChange clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using System.Windows.Controls;
    using TMS.Client.Views;

    public class LabelManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Result of Query. Add inserts into this table and Delete removes from it in place, so the
        /// bound grid shows local edits before anything is saved.
        /// </summary>
        private DataTable _data;
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand SelectFileCommand { get; private set; }
        public DelegateCommand DownloadCommand { get; private set; }
        public DelegateCommand SelectionChangeCommand { get; private set; }

        // 绑定的数据对象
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
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// Set to 0 after Query and after Add, so the first row is selected; after Add that row is
        /// the new one.
        /// </summary>
        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Copied from the selected row's ID column. It is null for rows created by Add, which
        /// sends Save to the add endpoint and makes Delete remove the row locally.
        /// </summary>
        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Display text only: "--" when no template is stored, a rounded size such as "2KB"
        /// otherwise, or the full path after SelectFile. Save never reads it.
        /// </summary>
        private string _template;
        public string Template
        {
            get { return _template; }
            set
            {
                _template = value;
                RaisePropertyChanged("Template");
            }
        }

        /// <summary>
        /// Raw bytes of the template to upload; null means no new file was chosen for the current
        /// row. Save sends them Base64-encoded.
        /// </summary>
        private byte[] _localTemplateFile;
        public byte[] LocalTemplateFile
        {
            get { return _localTemplateFile; }
            set
            {
                _localTemplateFile = value;
                RaisePropertyChanged("LocalTemplateFile");
            }
        }

        /// <summary>
        /// Byte length of the stored template as reported by Query. A value of 0 or null disables
        /// Download, and if no local file was chosen it makes Save report the template as missing.
        /// </summary>
        private int? _templateFileLength;
        public int? TemplateFileLength
        {
            get { return _templateFileLength; }
            set
            {
                _templateFileLength = value;
                RaisePropertyChanged("TemplateFileLength");
            }
        }

        private string _templateConfig;
        public string TemplateConfig
        {
            get { return _templateConfig; }
            set
            {
                _templateConfig = value;
                RaisePropertyChanged("TemplateConfig");
            }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }


        private Visibility _menuVisible;
        public Visibility MenuVisible
        {
            get { return _menuVisible; }
            set
            {
                _menuVisible = value;
                this.RaisePropertyChanged("MenuVisible");
            }
        }


        public LabelManagementViewModel()
        {
            // Without the W_LabelConfig permission the menu is Collapsed, so it takes no layout
            // space at all.
            if (UserPermition.HasPermition("W_LabelConfig"))
            {
                this.MenuVisible = Visibility.Visible;
            }
            else
            {
                this.MenuVisible = Visibility.Collapsed;
            }

            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            SelectFileCommand = new DelegateCommand(SelectFile);
            DownloadCommand = new DelegateCommand(Download);
            SelectionChangeCommand = new DelegateCommand(SelectionChange);
        }

        public void Query()
        {
            try
            {
                // template_file comes back as an empty string so the LOB content is not
                // transferred for every row. Its size comes from dbms_lob.getlength, and nvl turns
                // a null LOB into 0.
                var sql = @"select t.id,t.name,t.type,'' as template_file,nvl(dbms_lob.getlength(t.template_file),0) as template_file_length,t.template_config from t_label t";
                this.Data = DataRequest.Query(sql);
                this.SelectedIndex = 0;
                // Called directly so the detail properties are refreshed within this call and do
                // not wait for the view to raise the selection command.
                SelectionChange();
            }
            catch (Exception e)
            {
                // If the query throws, Data keeps its previous table and only the message is
                // shown.
                MessageBox.Show(e.Message);
            }
        }

        public void Add()
        {
            // Data must have been loaded by Query first, since it is dereferenced here. The new
            // row keeps a null ID, which later routes it through the add path of Save.
            var row = this.Data.NewRow();
            row["NAME"] = Language.Get("Lang.NewItem");
            row["TYPE"] = "ORDER";
            // Inserted at index 0 so that setting SelectedIndex to 0 selects it.
            this.Data.Rows.InsertAt(row, 0);
            this.SelectedIndex = 0;
        }
        public void Delete()
        {
            // An unsaved row exists only in the table, so it is removed locally without
            // confirmation. With both Id and Row null nothing happens.
            if (!Id.HasValue && Row != null)
            {
                this.Data.Rows.Remove(Row.Row);
            }
            else if (Id.HasValue)
            {
                var result = MessageBox.Show(Language.Get("Lang.Tips.ConfirmDelete", "Lang.PriceList"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.OK)
                {
                    // Only the id is posted. On success Query reloads the whole table and selects
                    // the first row again.
                    var data = new { id = this.Id };
                    var jsonData = JsonConvert.SerializeObject(data);
                    var res = DataRequest.Post<int?>("/label/delete", jsonData);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + res.Message);
                    }
                }
            }
        }
        public void Save()
        {
            // A null Id means the row came from Add, so the fields go to the add endpoint without
            // an id; otherwise they go to the update endpoint with the id.
            if (!this.Id.HasValue)
            {
                var data = new
                {
                    name = Name,
                    type = Type,
                    templateFile = LocalTemplateFile == null ? null : Convert.ToBase64String(LocalTemplateFile),
                    templateConfig = TemplateConfig,
                    memo = ""
                };
                // The checks run in the order name, type, template, config and stop at the first
                // empty value. templateFile is null unless SelectFile ran, so a new label cannot
                // be saved without choosing a file.
                if (string.IsNullOrEmpty(data.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Code"));
                }
                else if (string.IsNullOrEmpty(data.type))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelType"));
                }
                else if (string.IsNullOrEmpty(data.templateFile))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelTemplate"));
                }
                else if (string.IsNullOrEmpty(data.templateConfig))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelConfig"));
                }
                else
                {
                    var jsonData = JsonConvert.SerializeObject(data);
                    var res = DataRequest.Post<int?>("/label/add", jsonData);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        // Query replaces Data, so any other rows added locally but not yet saved
                        // disappear after a successful save.
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + res.Message);
                    }
                }
            }
            else
            {
                // When editing without choosing a new file, the stored template is fetched and
                // resent so the update still carries its content. With TemplateFileLength 2048 the
                // stored bytes are downloaded here. With 0 or null, templateFile stays null and
                // the check below rejects the save.
                if (LocalTemplateFile == null && this.TemplateFileLength > 0)
                {
                    var sql = @"select t.template_file from t_label t where t.id = ?";
                    var templateFile = DataRequest.QueryOne<string>(sql, new object[]{this.Id});
                    // Stored in LocalTemplateFile, so the fetched bytes stay available for another
                    // save attempt until the selection changes.
                    LocalTemplateFile = Convert.FromBase64String(templateFile);
                }
                var data = new
                {
                    id = Id,
                    name = Name,
                    type = Type,
                    templateFile = LocalTemplateFile == null? null: Convert.ToBase64String(LocalTemplateFile),
                    templateConfig = TemplateConfig,
                    memo = ""
                };
                if (string.IsNullOrEmpty(data.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Code"));
                }
                else if (string.IsNullOrEmpty(data.type))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelType"));
                }
                else if (string.IsNullOrEmpty(data.templateFile))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelTemplate"));
                }
                else if (string.IsNullOrEmpty(data.templateConfig))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.SurfaceLabelConfig"));
                }
                else
                {
                    var jsonData = JsonConvert.SerializeObject(data);
                    var res = DataRequest.Post<int?>("/label/update", jsonData);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + res.Message);
                    }
                }
                
            }
        }
        public void SelectionChange()
        {
            // Cleared first so a file picked while one row was selected is never saved into
            // another row.
            this.LocalTemplateFile = null;
            if (Row != null)
            {
                // A row created by Add has no ID, so Id becomes null and the unsaved-row paths of
                // Save and Delete apply.
                this.Id = Converter.Convert<int?>(Row["ID"]);
                this.Name = Converter.Convert<string>(Row["NAME"]);
                this.Type = Converter.Convert<string>(Row["TYPE"]);
                this.TemplateFileLength = Converter.Convert<int?>(Row["TEMPLATE_FILE_LENGTH"]);
                this.TemplateConfig = Converter.Convert<string>(Row["TEMPLATE_CONFIG"]);
                // Both null and 0 count as "no stored template" and show "--" instead of a size.
                if (this.TemplateFileLength == null || this.TemplateFileLength == 0)
                {
                    Template = "--";
                }
                else
                {
                    Template = FileSize(this.TemplateFileLength.Value);
                }
            }
            else
            {
                // With no row selected every field is reset, so Save stops at the missing name and
                // Delete does nothing.
                this.Id = null;
                this.Name = "";
                this.Type = "";
                this.TemplateFileLength = null;
                this.TemplateConfig = "";
                Template = "";
            }
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024, counting the steps to pick the unit, then
        /// rounds to a whole number. For example 500 gives "500B", 1536 gives 1.5 and "2KB", and
        /// 2560 gives 2.5 and "2KB", because Math.Round rounds halves to the even neighbour.
        /// </summary>
        private string FileSize(double size)
        {
            var units = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
            double mod = 1024;
            int i = 0;
            while (size >= mod)
            {
                size /= mod;
                i++;
            }
            return Math.Round(size) + units[i];
        }

        public void Download()
        {
            // Runs only when a stored template exists; a null length compares as false and nothing
            // happens.
            if (TemplateFileLength > 0)
            {
                try
                {
                    var sql = @"select t.template_file from t_label t where t.id = ?";
                    var templateFile = DataRequest.QueryOne<string>(sql, new object[] { this.Id });
                    // The server returns the template content as a Base64 string, which is decoded
                    // to bytes before writing.
                    byte[] bFile = Convert.FromBase64String(templateFile);
                    if (bFile.Length != 0)
                    {

                        SaveFileDialog sfd = new SaveFileDialog();
                        // The label name is the suggested file name; DefaultExt adds ".pdf" when
                        // the user types no extension.
                        sfd.FileName = this.Name;
                        sfd.Filter = "pdf files|*.pdf|all files|*.*";
                        sfd.DefaultExt = ".pdf";
                        if (sfd.ShowDialog() == true)
                        {
                            FileInfo fileInfo = new FileInfo(sfd.FileName);
                            if (fileInfo.Exists)
                            {
                                // The existing file is deleted first because OpenWrite does not
                                // truncate. Writing a shorter file over a longer one would
                                // otherwise leave the old trailing bytes in place.
                                fileInfo.Delete();
                            }
                            // 创建文件并写入
                            FileStream fs = fileInfo.OpenWrite();
                            fs.Write(bFile, 0, bFile.Length);
                            fs.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                
            }
        }

        public void SelectFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "pdf files|*.pdf";
            if (ofd.ShowDialog() == true)
            {
                if (File.Exists(ofd.FileName))
                {
                    // Template switches to the full path to show which file is pending. The bytes
                    // are read now and kept in memory until Save or the next selection change.
                    Template = ofd.FileName;
                    LocalTemplateFile = File.ReadAllBytes(ofd.FileName);
                }
            }
        }
    }
}
