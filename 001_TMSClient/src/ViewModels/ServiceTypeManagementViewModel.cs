/*
 * Manages service types. It lists rows from t_service_type, edits them and saves them through
 * server endpoints, following the same add/update/delete pattern keyed on a nullable Id. The
 * api_config column holds a JSON object of string pairs. SelectionChange spreads this object onto
 * the items of ServiceProviderConnectionMessage.PropertyList, and getConfig gathers the items back
 * into JSON when saving. The PriceList object is shared by three features: a price spreadsheet can
 * be uploaded or downloaded through the server, its stored path is kept in cost_price_path, and
 * Run posts the parcel details in PriceList to a cost calculation. Query and Search call
 * SelectionChange themselves, so the editable fields follow the first row after every reload.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class ServiceTypeManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Backs IsCheck, which mirrors the price_check column, where 0 means false and any other
        /// value means true.
        /// </summary>
        private bool _isCheck = false;

        /// <summary>
        /// PriceList is created here, so SelectionChange, Run and Upload can use it without a null
        /// check. ServiceProviderConnectionMessage is not created here and may stay null.
        /// </summary>
        public ServiceTypeManagementViewModel()
        {
            IsDisplayM = UserPermition.HasPermition("W_ServiceType");
            if (IsDisplayM)
            {
                ServiceTypeAuth = "Visible";
            }
            else
            {
                ServiceTypeAuth = "Collapsed";
            }

            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            SelectionChangeCommand = new DelegateCommand(SelectionChange);
            SearchAction = new Action<string>(Search);
            UploadCommand = new DelegateCommand(Upload);
            DownloadCommand = new DelegateCommand(Down);

            RunCommand = new DelegateCommand(Run);
            PriceList = new PriceList();
        }

        /// <summary>
        /// Runs a cost calculation. It needs a selected row with an id in column 0 and a price file
        /// path, taken from cost_price_path by SelectionChange or set by Upload. An empty path
        /// means no price file is attached.
        /// </summary>
        private void Run()
        {
            if (Row == null || !Converter.Convert<int?>(Row[0]).HasValue)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            string path = PriceList.Path;
            if (path == "")
            {
                MessageBox.Show(Language.Get("Lang.NoCostPrice"));
                return;
            }
            // The anonymous property names become the JSON keys of the request, so renaming one
            // changes what the server receives.
            var data = new { path = path, weight = PriceList.Weight, des = PriceList.Des, city = PriceList.City, postCode = PriceList.PostCode, totalValue = PriceList.TotalValue, length = PriceList.Length, width = PriceList.Width, height = PriceList.Height };
            try
            {
                var json = JsonConvert.SerializeObject(data);
                var result = DataRequest.Post<string>("/serviceProvider/calculateCost", json, 60000);
                if (result.Status == "success")
                {
                    // The server returns the cost as text; it is converted to a nullable decimal
                    // and shown through PriceList.Price.
                    PriceList.Price = Converter.Convert<decimal?>(result.Data);
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.ExcuteFailed") + " " + result.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Downloads the price spreadsheet for the selected service type. The server returns the
        /// file content as base64 text, the user picks a location, and the bytes are written there.
        /// The suggested name is the row's name column plus ".xlsx".
        /// </summary>
        private void Down()
        {
            int? id = Row == null ? null : Converter.Convert<int?>(Row[0]);
            if (!id.HasValue)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            try
            {
                var data = new { id = id };
                try
                {
                    var json = JsonConvert.SerializeObject(data);
                    var result = DataRequest.Post<string>("/serviceProvider/downloadPrice", json, 60000);


                    if (result.Status == "success")
                    {
                        try
                        {
                            System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
                            save.Filter = "Excel文件|*.xls;*.xlsx";
                            save.RestoreDirectory = true;
                            save.FileName = Converter.Convert<string>(Row[1]) + ".xlsx";
                            if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // FileMode.CreateNew throws if the file already exists, so an
                                // existing file at the chosen path is removed first.
                                if (File.Exists(save.FileName))
                                {
                                    File.Delete(save.FileName);
                                }

                                // Convert.FromBase64String throws FormatException on text that is
                                // not base64; the inner catch reports this as a download failure.
                                byte[] arrByte = Convert.FromBase64String(result.Data.ToString());
                                FileStream fs = new FileStream(save.FileName, FileMode.CreateNew);
                                fs.Write(arrByte, 0, arrByte.Length);
                                fs.Close();
                        
                                if (MessageBox.Show(Language.Get("Lang.DownloadCompletedOpenNow"), Language.Get("Lang.Title.Alert"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    // Process.Start with a document path opens it in the
                                    // application associated with its extension.
                                    Process.Start(save.FileName);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(Language.Get("Lang.DownloadFailed") + e.Message);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DownloadFailed") + " " + result.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.Get("Lang.DownLoadError") + e.Message);
                return;
            }
        }




        /// <summary>
        /// Uploads a price spreadsheet for the selected service type. The file is read and
        /// base64-encoded on the calling thread, then a background thread makes two posts:
        /// addCostPrice stores the file and returns its server path, and updateType writes that
        /// path onto the service type. Nothing is sent if no row is selected or the file dialog is
        /// cancelled.
        /// </summary>
        private void Upload()
        {
            int? id = Row == null ? null : Converter.Convert<int?>(Row[0]);
            if (!id.HasValue)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }


            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Excel文件|*.xls;*.xlsx";
            string path = "";
            if (openfile.ShowDialog() == true)
            {
                path = openfile.FileName;
            }
            if (path == "")
            {
                return;
            }
            string fileData;
            try
            {
                fileData = Convert.ToBase64String(File.ReadAllBytes(path));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The stored file name comes from the service type's name column, not from the local
            // file name.
            var upload = new { fileName = Converter.Convert<string>(Row[1]) + ".xlsx", file = fileData };
            string json = JsonConvert.SerializeObject(upload);


            // Variable a counts attempts that threw. An exception waits 500 ms and tries again, up
            // to two attempts in all. Any response that arrives, successful or not, ends the loop
            // with break. Trace: the first post throws (a=1), the second throws (a=2), and the
            // loop ends with only console output and no message to the user.
            Thread thread = new Thread(() =>
            {
                int a = 0;
                while (a < 2)
                {
                    try
                    {
                        var result = DataRequest.Post<string>("/serviceProvider/addCostPrice", json, 60000);
                        if (result.Status == "success")
                        {
                            var stype = new
                            {
                                id = id,
                                path = result.Data
                            };
                            string json2 = JsonConvert.SerializeObject(stype);
                            var result2 = DataRequest.Post<string>("/serviceProvider/updateType", json2, 60000);
                            if (result2.Status == "success")
                            {
                                // Only runs after both posts succeed, so PriceList.Path points at
                                // a file the service type already references. It is assigned from
                                // the background thread.
                                PriceList.Path = result.Data;
                                MessageBox.Show(Language.Get("Lang.UploadSuccess"));
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.UploadFailed"));
                            }
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.UploadFailed"));
                        }
                        break;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        Thread.Sleep(500);
                        a++;
                        continue;
                    }
                }
            });
            // As a background thread it does not keep the process alive if the application exits
            // mid-upload.
            thread.IsBackground = true;
            thread.Start();
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// 查询命令
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand SelectionChangeCommand { get; private set; }
        public Action<string> SearchAction { get; set; }
        public DelegateCommand UploadCommand { get; private set; }
        public DelegateCommand DownloadCommand { get; private set; }

        public DelegateCommand RunCommand { get; private set; }

        /// <summary>
        /// Bound to the price check option; Save sends it as price_check 1 or 0.
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                this.RaisePropertyChanged(() => this.IsCheck);
            }
        }

        private bool _isDisplayM;

        /// <summary>
        /// Result of the W_ServiceType permission check made in the constructor.
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged(() => this.IsDisplayM);
            }
        }
        private string _serviceTypeAuth;


        /// <summary>
        /// Either "Visible" or "Collapsed", matching WPF Visibility names.
        /// </summary>
        public string ServiceTypeAuth
        {
            get { return _serviceTypeAuth; }
            set
            {
                _serviceTypeAuth = value;
                this.RaisePropertyChanged(() => this.ServiceTypeAuth);
            }
        }

        /// <summary>
        /// 数据
        /// </summary>
        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged(() => this.Data);
            }
        }


        /// <summary>
        /// 当前行
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Row selected in the grid. Run, Down, Upload and SelectionChange read its columns by
        /// position, so they depend on the column order of the queries.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged(() => this.Row);
            }
        }


        /// <summary>
        /// 当前行索引
        /// </summary>
        private int? _selectedIndex;

        /// <summary>
        /// Set to 0 by Add, Query and Search to select the first row.
        /// </summary>
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged(() => this.SelectedIndex);
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        private int? _id;

        /// <summary>
        /// Null for a row created by Add. This picks the add branch in Save and the local-remove
        /// branch in Delete.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged(() => this.Id);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// 代码
        /// </summary>
        private string _code;

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                this.RaisePropertyChanged(() => this.Code);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _mm;

        /// <summary>
        /// Holds the memo column (index 2) and is sent as memo.
        /// </summary>
        public string Mm
        {
            get { return _mm; }
            set
            {
                _mm = value;
                this.RaisePropertyChanged(() => this.Mm);
            }
        }



        /// <summary>
        /// 服务商Id
        /// </summary>
        private int? _serviceProviderId;

        /// <summary>
        /// Filled from column 5 and sent unchanged as service_provider_id.
        /// </summary>
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set
            {
                _serviceProviderId = value;
                this.RaisePropertyChanged(() => this.ServiceProviderId);
            }
        }


        /// <summary>
        /// 服务商配置信息
        /// </summary>
        private ServiceProviderConnectionMessage _serviceProviderConnectionMessage;

        /// <summary>
        /// Its PropertyList items receive values from the api_config JSON in SelectionChange and
        /// are read back by getConfig on Save. It is set to null when no row is selected, and is
        /// never created in this class.
        /// </summary>
        public ServiceProviderConnectionMessage ServiceProviderConnectionMessage
        {
            get { return _serviceProviderConnectionMessage; }
            set
            {
                _serviceProviderConnectionMessage = value;
                this.RaisePropertyChanged(() => this.ServiceProviderConnectionMessage);
            }
        }


        /// <summary>
        /// 价格表
        /// </summary>
        private PriceList _priceList;

        /// <summary>
        /// Shared by Run, Down, Upload and SelectionChange; only its Path is taken from the
        /// selected row.
        /// </summary>
        public PriceList PriceList
        {
            get { return _priceList; }
            set
            {
                _priceList = value;
                this.RaisePropertyChanged(() => this.PriceList);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // Column positions are relied on elsewhere: 0 id, 1 name, 2 memo, 3 api_code, 4
                // api_config, 5 service_provider_id, 6 cost_price_path. Search must keep the same
                // order.
                var sql = @"
                        select t.id,
                               t.name,
                               t.memo,
                               t.api_code,
                               t.api_config,
                               t.service_provider_id,
                               t.cost_price_path,
                               t.price_check
                          from t_service_type t order by t.name
                        ";
                this.Data = DataRequest.Query(sql);
                SelectedIndex = 0;
                // SelectionChange is called directly, so the editable fields are refreshed without
                // waiting for the view's selection command.
                this.SelectionChange();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void Search(string str)
        {
            string strWhere = "";
            if (string.IsNullOrEmpty(str))
            {
                strWhere = "where 1=1";
            }
            else
            {
                // An empty string selects every row. Otherwise quotes are doubled, so a'b searches
                // like '%a''b%'.
                strWhere = string.Format("where t.name like '%{0}%'", str.Replace("'", "''"));
            }
            try
            {
                // Same columns in the same order as Query, so the index-based reads keep working;
                // the results here are not ordered by name.
                var sql = string.Format(@"
                        select t.id,
                               t.name,
                               t.memo,
                               t.api_code,
                               t.api_config,
                               t.service_provider_id,
                               t.cost_price_path,
                               t.price_check
                          from t_service_type t {0}", strWhere);
                this.Data = DataRequest.Query(sql);
                SelectedIndex = 0;
                this.SelectionChange();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// Requires Data to be loaded. Inserts an unsaved row at the top with only a default name
        /// and selects it.
        /// </summary>
        public void Add()
        {
            var row = Data.NewRow();
            row["Name"] = Language.Get("Lang.NewItem");
            Data.Rows.InsertAt(row, 0);
            SelectedIndex = 0;
        }

        public void Delete()
        {
            // A row without an id has never been stored, so it is only removed from the local
            // table.
            if ((!Id.HasValue) && Row != null)
            {
                Data.Rows.Remove(Row.Row);
            }
            else if (Id.HasValue)
            {
                MessageBoxResult r = MessageBox.Show(Language.Get("Lang.Tips.ConfirmDelete", "Lang.ServiceType"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (r == MessageBoxResult.OK)
                {
                    // Sends the id inside a one-element array, for example [{"id":7}].
                    List<Object> parameterList = new List<Object>();
                    var p1 = new { id = Id };
                    parameterList.Add(p1);
                    string jsonParm = JsonConvert.SerializeObject(parameterList);
                    var result = DataRequest.Post<int?>("/serviceProvider/deleteType", jsonParm, 60000);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess")
                    );
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Both branches send the current connection properties via getConfig and price_check as 1
        /// or 0 from IsCheck. Only adding requires a non-blank name.
        /// </summary>
        public void Save()
        {
            if (!Id.HasValue)
            {
                var p = new
                {
                    name = Converter.Convert<string>(Name),
                    memo = Converter.Convert<string>(Mm),
                    api_code = Converter.Convert<string>(Code),
                    api_config = getConfig(),
                    service_provider_id = Converter.Convert<int?>(ServiceProviderId),
                    price_check = IsCheck ? 1 : 0
                };
                if (string.IsNullOrWhiteSpace(p.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ServiceType"));
                    return;
                }
                var parameter = JsonConvert.SerializeObject(p);
                var result = DataRequest.Post<int?>("/serviceProvider/addType", parameter, 60000);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            else
            {
                // Updates always send status 1 along with the edited fields.
                var p = new
                {
                    id = Converter.Convert<int?>(Id),
                    status = 1,
                    name = Converter.Convert<string>(Name),
                    memo = Converter.Convert<string>(Mm),
                    api_code = Converter.Convert<string>(Code),
                    api_config = getConfig(),
                    service_provider_id = Converter.Convert<int?>(ServiceProviderId),
                    price_check = IsCheck ? 1 : 0
                };
                if (!p.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceType"));
                    return;
                }
                var parameter = JsonConvert.SerializeObject(p);
                var result = DataRequest.Post<int?>("/serviceProvider/updateType", parameter, 60000);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// Copies the selected row into the editable fields by column position, except PRICE_CHECK,
        /// which is found by name; name lookup ignores case. It also refreshes PriceList.Path and
        /// the connection property values.
        /// </summary>
        public void SelectionChange()
        {
            if (Row != null)
            {
                Id = Converter.Convert<int?>(Row[0]);
                Name = Converter.Convert<string>(Row[1]);
                Code = Converter.Convert<string>(Row[3]);
                Mm = Converter.Convert<string>(Row[2]);
                ServiceProviderId = Converter.Convert<int?>(Row[5]);
                PriceList.Path = Converter.Convert<string>(Row[6]);
                // Any result other than 0, including a null from the conversion, sets IsCheck to
                // true.
                int? price = Converter.Convert<int?>(Row["PRICE_CHECK"]);
                if (price == 0)
                {
                    IsCheck = false;
                }
                else
                {
                    IsCheck = true;
                }
                var configText = Converter.Convert<string>(Row[4]);
                if (!string.IsNullOrWhiteSpace(configText))
                {
                    try
                    {
                        // api_config is read as a flat object of string pairs. Each property item
                        // takes the value stored under its Name. TryGetValue leaves the value null
                        // when the key is missing, so items with no matching key are cleared. A
                        // parse error is swallowed and leaves the items as they were.
                        var config = JsonConvert.DeserializeObject<Dictionary<string, string>>(configText);
                        if (ServiceProviderConnectionMessage != null && ServiceProviderConnectionMessage.PropertyList != null && config != null)
                        {
                            foreach (var item in ServiceProviderConnectionMessage.PropertyList)
                            {
                                string value;
                                config.TryGetValue(item.Name, out value);
                                item.Value = value;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // An empty or blank api_config clears every property value.
                    if (ServiceProviderConnectionMessage != null && ServiceProviderConnectionMessage.PropertyList != null)
                    {
                        foreach (var item in ServiceProviderConnectionMessage.PropertyList)
                        {
                            item.Value = null;
                        }
                    }
                }
            }
            else
            {
                // With no row selected, the fields are cleared and the connection object is
                // dropped, so a later getConfig returns "{}". PriceList.Path and IsCheck keep
                // their previous values.
                Id = null;

                Name = null;
                Code = null;
                Mm = null;
                ServiceProviderId = null;
                ServiceProviderConnectionMessage = null;
            }
        }

        /// <summary>
        /// Builds the api_config JSON from the property items, so items A="x" and B=null become
        /// {"A":"x","B":null}. Dictionary.Add throws ArgumentException when two items share a Name,
        /// and ArgumentNullException for a null Name. Without a connection object or list, the
        /// result is "{}".
        /// </summary>
        private String getConfig()
        {
            var config = new Dictionary<string, string>();
            if (ServiceProviderConnectionMessage != null && ServiceProviderConnectionMessage.PropertyList != null)
            {
                foreach (var item in ServiceProviderConnectionMessage.PropertyList)
                {
                    config.Add(item.Name, item.Value);
                }
            }
            return JsonConvert.SerializeObject(config);
        }
    }
}
