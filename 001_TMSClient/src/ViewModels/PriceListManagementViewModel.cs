/*
 * Backs a price-list screen. It reads price lists, the areas of a chosen list and the
 * weight-banded price items of one list, area and cargo type, and it edits, imports, copies and
 * deletes them. Selection narrows in steps: PriceSelected loads areas for PriceId, AreaSelected
 * and CargoTypeSelectedCommand reload items for PriceId, AreaId and CargoType, and
 * PriceItemSelectionChanged copies the bound Row into the editor properties. Reads run SQL through
 * Utils.DataRequest.Query, while writes post JSON to /price/ endpoints and then reload the
 * affected tables. PriceType and PriceItemSelectedIndex drive the Visible/Collapsed strings the
 * view binds to.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// RaisePropertyChanged comes from the Prism NotificationObject base. Each setter raises only
    /// the names it lists, so a computed property stays current only if the setter of its source
    /// raises it too.
    /// </summary>
    public class PriceListManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Each command the constructor assigns calls one public method of this class with no extra
        /// logic, so behaviour lives in those methods.
        /// </summary>
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand PriceSelectedCommand { get; private set; }
        public DelegateCommand AreaSelectedCommand { get; private set; }
        public DelegateCommand CargoTypeSelectedCommand { get; private set; }
        public DelegateCommand CreateCommand { get; private set; }
        public DelegateCommand ModifyCommand { get; private set; }
        public DelegateCommand CopyCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand PriceDeleteCommand { get; private set; }
        public DelegateCommand PriceItemsDeleteCommand { get; private set; }
        public DelegateCommand AreaSettingCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand PriceItemSelectionChangedCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand<string> FocusCommand { get; private set; }
        /// <summary>
        /// A plain delegate rather than a command, so code holding the view model can run a search
        /// with typed text. The constructor points it at Search, and callers may replace it.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        /// <summary>
        /// Id of the item held in the editor. Null means the editor holds a new item, which makes
        /// Save post to /price/addItem rather than /price/updateItem.
        /// </summary>
        private int? _priceItemId = null;
        public int? PriceItemId
        {
            get { return _priceItemId; }
            set
            {
                _priceItemId = value;
                RaisePropertyChanged("PriceItemId");
            }
        }

        /// <summary>
        /// Each visibility getter reads only PriceType, which is why the PriceType setter raises
        /// all five. The codes pick the inputs: 0 shows only total price, 1 shows unit price, unit
        /// weight and additional price, 2 shows first price, unit price and unit weight, and 3
        /// shows unit price and additional price.
        /// </summary>
        public string FirstPriceVisible
        {
            get
            {
                return PriceType == 2 ? "visible" : "Collapsed";
            }
        }

        public string TotalPriceVisible
        {
            get
            {
                return PriceType == 0 ? "visible" : "Collapsed";
            }
        }
        public string UnitPriceVisible
        {
            get
            {
                return PriceType == 1 || PriceType == 2 || PriceType == 3 ? "visible" : "Collapsed";
            }
        }
        public string UnitWeightVisible
        {
            get
            {
                return PriceType == 1 || PriceType == 2 ? "visible" : "Collapsed";
            }
        }
        public string AdditionalPriceVisible
        {
            get
            {
                return PriceType == 1 || PriceType == 3 ? "visible" : "Collapsed";
            }
        }

        private int? _priceType = null;
        /// <summary>
        /// A null PriceType collapses every price input, because no equality test against 0 to 3
        /// matches null.
        /// </summary>
        public int? PriceType
        {
            get { return _priceType; }
            set
            {
                // The five visibility names must be raised after the field is stored, or the view
                // keeps showing the inputs of the previous price type.
                _priceType = value;
                RaisePropertyChanged("PriceType");
                RaisePropertyChanged("FirstPriceVisible");
                RaisePropertyChanged("TotalPriceVisible");
                RaisePropertyChanged("UnitPriceVisible");
                RaisePropertyChanged("UnitWeightVisible");
                RaisePropertyChanged("AdditionalPriceVisible");
            }
        }

        /// <summary>
        /// BeginWeight through UnitPrice form the editor. PriceItemSelectionChanged fills them from
        /// the selected row, and Save reads them back.
        /// </summary>
        private decimal? _beginWeight = null;
        public decimal? BeginWeight
        {
            get { return _beginWeight; }
            set
            {
                _beginWeight = value;
                RaisePropertyChanged("BeginWeight");
            }
        }

        private decimal? _endWeight = null;
        public decimal? EndWeight
        {
            get { return _endWeight; }
            set
            {
                _endWeight = value;
                RaisePropertyChanged("EndWeight");
            }
        }
        private decimal? _priceValue = null;
        public decimal? PriceValue
        {
            get { return _priceValue; }
            set
            {
                _priceValue = value;
                RaisePropertyChanged("PriceValue");
            }
        }

        private decimal? _unitWeight = null;
        public decimal? UnitWeight
        {
            get { return _unitWeight; }
            set
            {
                _unitWeight = value;
                RaisePropertyChanged("UnitWeight");
            }
        }

        private decimal? _unitPrice = null;
        public decimal? UnitPrice
        {
            get { return _unitPrice; }
            set
            {
                _unitPrice = value;
                RaisePropertyChanged("UnitPrice");
            }
        }

        /// <summary>
        /// Set once in the constructor from the W_Price permission. PriceAuth carries the same
        /// answer as a visibility string.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        private string _priceAuth;
        public string PriceAuth
        {
            get { return _priceAuth; }
            set
            {
                _priceAuth = value;
                RaisePropertyChanged("PriceAuth");
            }
        }

        /// <summary>
        /// Rows of t_price plus an ATTR_FEES text column, which Query or Search fills before the
        /// table is assigned here.
        /// </summary>
        private DataTable _price;
        public DataTable Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        /// <summary>
        /// One row per area_id of the selected price list, with the area names of that id joined
        /// into AREA_NAME.
        /// </summary>
        private DataTable _area;
        public DataTable Area
        {
            get
            {
                return _area;
            }
            set
            {
                _area = value;
                RaisePropertyChanged("Area");
            }
        }

        /// <summary>
        /// Items of the current price list, area and cargo type, in ascending begin weight.
        /// </summary>
        private DataTable _priceItem;
        public DataTable PriceItem
        {
            get
            {
                return _priceItem;
            }
            set
            {
                _priceItem = value;
                RaisePropertyChanged("PriceItem");
            }
        }

        /// <summary>
        /// Set by the view to the selected item row. The setter raises no change, so this class
        /// reads Row only when a method runs: PriceItemSelectionChanged, PriceItemsDelete and
        /// Delete.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row { get { return _row; } set { _row = value; } }

        /// <summary>
        /// -1 means no item is selected. The setter also raises IsModify and IsAdd, which are
        /// computed from this index.
        /// </summary>
        private int _priceItemSelectedIndex = -1;
        public int PriceItemSelectedIndex
        {
            get { return _priceItemSelectedIndex; }
            set
            {
                _priceItemSelectedIndex = value;
                RaisePropertyChanged("PriceItemSelectedIndex");
                RaisePropertyChanged("IsModify");
                RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// IsModify and IsAdd are complements, so exactly one is Visible. At index 3 IsModify is
        /// Visible and IsAdd is Collapsed; at -1 it is the reverse.
        /// </summary>
        public string IsModify
        {
            get
            {
                return (PriceItemSelectedIndex == -1 ? "Collapsed" : "Visible");
            }
        }

        public string IsAdd
        {
            get
            {
                return (PriceItemSelectedIndex == -1 ? "Visible" : "Collapsed");
            }
        }

        /// <summary>
        /// Selected price list. While it is null, Save, Import, AreaSetting, Modify and Copy stop
        /// with a message before doing anything.
        /// </summary>
        private int? _priceId = null;
        public int? PriceId
        {
            get { return _priceId; }
            set
            {
                _priceId = value;
                RaisePropertyChanged("PriceId");
            }
        }

        private int? _areaId = null;
        public int? AreaId
        {
            get { return _areaId; }
            set
            {
                _areaId = value;
                RaisePropertyChanged("AreaId");
            }
        }

        /// <summary>
        /// Starts at 1, so TypePackage reads true and the package option is checked when the screen
        /// opens.
        /// </summary>
        private int? _cargoType = 1;
        public int? CargoType
        {
            get { return _cargoType; }
            set
            {
                // The setter raises the three option properties, because they are computed from
                // this field.
                _cargoType = value;
                RaisePropertyChanged("TypeFile");
                RaisePropertyChanged("TypePackage");
                RaisePropertyChanged("TypeBag");
            }
        }

        /// <summary>
        /// TypeFile, TypePackage and TypeBag map codes 0, 1 and 2 of _cargoType onto three options.
        /// A setter acts only on true: an option being unchecked leaves the code alone, because the
        /// newly checked sibling writes its own. None of them reloads items; that is left to
        /// CargoTypeSelectedCommand.
        /// </summary>
        public bool? TypeFile
        {
            get { return _cargoType == 0; }
            set
            {
                if (value == true)
                {
                    _cargoType = 0;
                }
                RaisePropertyChanged("TypeFile");
                RaisePropertyChanged("TypePackage");
                RaisePropertyChanged("TypeBag");
            }
        }

        public bool? TypePackage
        {
            get { return _cargoType == 1; }
            set
            {
                if (value == true)
                {
                    _cargoType = 1;
                }
                RaisePropertyChanged("TypeFile");
                RaisePropertyChanged("TypePackage");
                RaisePropertyChanged("TypeBag");
            }
        }

        public bool? TypeBag
        {
            get { return _cargoType == 2; }
            set
            {
                if (value == true)
                {
                    _cargoType = 2;
                }
                RaisePropertyChanged("TypeFile");
                RaisePropertyChanged("TypePackage");
                RaisePropertyChanged("TypeBag");
            }
        }

        /// <summary>
        /// PriceSelected sets this to 0 after loading areas, so the first area row becomes
        /// selected.
        /// </summary>
        private int? _areaSelectedIndex;
        public int? AreaSelectedIndex
        {
            get { return _areaSelectedIndex; }
            set
            {
                _areaSelectedIndex = value;
                RaisePropertyChanged("AreaSelectedIndex");
            }
        }

        public string FocusedElement { get; set; }

        /// <summary>
        /// FocusCommand calls this with its command parameter and stores it in FocusedElement.
        /// </summary>
        public void Focus(string element)
        {
            FocusedElement = element;
        }

        /// <summary>
        /// IsDisplayM is set first because PriceAuth is derived from it just after.
        /// </summary>
        public PriceListManagementViewModel()
        {
            IsDisplayM = Utils.UserPermition.HasPermition("W_Price");
            if (IsDisplayM)
            {
                PriceAuth = "Visible";
            }
            else
            {
                PriceAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            PriceSelectedCommand = new DelegateCommand(PriceSelected);
            AreaSelectedCommand = new DelegateCommand(AreaSelected);
            AreaSettingCommand = new DelegateCommand(AreaSetting);
            CargoTypeSelectedCommand = new DelegateCommand(LoadPriceItem);
            SaveCommand = new DelegateCommand(Save);
            ModifyCommand = new DelegateCommand(Modify);
            CopyCommand = new DelegateCommand(Copy);
            DeleteCommand = new DelegateCommand(Delete);
            PriceDeleteCommand = new DelegateCommand(PriceDelete);
            PriceItemsDeleteCommand = new DelegateCommand(PriceItemsDelete);
            ClearCommand = new DelegateCommand(Clear);
            CreateCommand = new DelegateCommand(Create);
            FocusCommand = new DelegateCommand<string>(Focus);
            PriceItemSelectionChangedCommand = new DelegateCommand(PriceItemSelectionChanged);
            ImportCommand = new DelegateCommand(Import);
            RefreshCommand = new DelegateCommand(Refresh);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            SearchAction = new Action<string>(Search);
        }

        /// <summary>
        /// Loads every price list ordered by name. In the SQL, fuel_fee and discount are stored as
        /// fractions and turned into percent text with ||: a stored 0.15 is shown as 15 followed by
        /// %, and null or 0 becomes null so the column stays empty.
        /// </summary>
        public void Query()
        {
            string sql = @"
                            select t.id,
                                   t.name,
                                   t.customs_fee,
                                   (case
                                     when t.fuel_fee is null or t.fuel_fee = 0 then
                                      null
                                     else
                                      (t.fuel_fee * 100) || '%'
                                   end) as fuel_fee,
                                   t.pick_fee,
                                   t.ship_fee,
                                   t.pack_fee,
                                   t.check_fee,
                                   t.other_fee,
                                   (case
                                     when t.discount is null or t.discount = 0 then
                                      null
                                     else
                                      (t.discount * 100) || '%'
                                   end) as discount,
                                   null as attr_fees
                              from t_price t
                             order by name
                            ";
            // Utils.DataColumnUtils.IsSelectedDefaultFalse is passed through unchanged, as in the
            // other queries here.
            DataTable price = Utils.DataRequest.Query(sql, Utils.DataColumnUtils.IsSelectedDefaultFalse);

            // Builds ATTR_FEES as one "label:value" line for each fee that is set, with \r\n
            // placed only between lines. For example, customs 10, no fuel and pick 5 give the
            // customs line, a line break, then the pick line.
            foreach (DataRow row in price.Rows)
            {
                string str = "";
                decimal? customsFee = Utils.Converter.Convert<decimal?>(row["CUSTOMS_FEE"]);
                // Fuel fee is read as a string because the SQL has already turned it into percent
                // text, so below it is tested for emptiness rather than for zero.
                string fuelFee = Utils.Converter.Convert<string>(row["FUEL_FEE"]);

                decimal? pickFee = Utils.Converter.Convert<decimal?>(row["PICK_FEE"]);
                decimal? shipFee = Utils.Converter.Convert<decimal?>(row["SHIP_FEE"]);
                decimal? packFee = Utils.Converter.Convert<decimal?>(row["PACK_FEE"]);
                decimal? checkFee = Utils.Converter.Convert<decimal?>(row["CHECK_FEE"]);
                decimal? otherFee = Utils.Converter.Convert<decimal?>(row["OTHER_FEE"]);

                if (customsFee != null && customsFee != 0)
                {
                    str += Utils.Language.Get("Lang.CustomsFee") + ":" + customsFee;
                }

                if (!string.IsNullOrEmpty(fuelFee))
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.FuelFee") + ":" + fuelFee;
                }

                if (pickFee != null && pickFee != 0)
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.PickFee") + ":" + pickFee;
                }

                if (shipFee != null && shipFee != 0)
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.ShipFee") + ":" + shipFee;
                }

                if (packFee != null && packFee != 0)
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.PackFee") + ":" + packFee;
                }

                if (checkFee != null && checkFee != 0)
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.CheckFee") + ":" + checkFee;
                }

                if (otherFee != null && otherFee != 0)
                {
                    if (!string.IsNullOrEmpty(str)) { str += "\r\n"; }
                    str += Utils.Language.Get("Lang.OtherFee") + ":" + otherFee;
                }

                row["ATTR_FEES"] = str;
            }
            Price = price;
        }

        /// <summary>
        /// Groups t_area by area_id and joins the names with wm_concat, so an area id covering
        /// several names appears as one row. The price id is bound as a positional parameter.
        /// </summary>
        public void PriceSelected()
        {

            string sql = "select t.area_id,wm_concat(t.name) as area_name from t_area t where t.price_id = ? group by t.area_id";
            Area = Utils.DataRequest.Query(sql, new object[] { PriceId }, Utils.DataColumnUtils.IsSelectedDefaultFalse);
            AreaSelectedIndex = 0;
        }

        /// <summary>
        /// AreaId is expected to be set by binding already; this only reloads the items for it.
        /// </summary>
        public void AreaSelected()
        {
            LoadPriceItem();
        }

        /// <summary>
        /// The ? placeholders are filled by position, so the array order PriceId, AreaId, CargoType
        /// must match the order of the where clause.
        /// </summary>
        public void LoadPriceItem()
        {
            string sql = @"
                        select t.price_id,
                               t.area_id,
                               t.cargo_type,
                               t.id,
                               t.begin_weight,
                               t.end_weight,
                               t.price,
                               t.price_type,
                               t.unit_weight,
                               t.unit_price
                          from t_price_item t
                         where t.price_id = ?
                           and t.area_id = ?
                           and t.cargo_type = ?
                      order by t.begin_weight
                        ";
            PriceItem = Utils.DataRequest.Query(sql, new object[] { PriceId, AreaId, CargoType }, Utils.DataColumnUtils.IsSelectedDefaultFalse);
        }

        /// <summary>
        /// Copies the bound Row into the editor. With no Row it resets the editor to a blank new
        /// item: PriceItemId null, so the next Save adds, and PriceType 0, so only total price
        /// shows.
        /// </summary>
        public void PriceItemSelectionChanged()
        {
            if (Row == null)
            {
                PriceItemId = null;
                // Type 0 rather than null, so the total price input is visible for a new entry.
                PriceType = 0;
                BeginWeight = null;
                EndWeight = null;
                PriceValue = null;
                UnitWeight = null;
                UnitPrice = null;
            }
            else
            {
                PriceItemId = Utils.Converter.Convert<int?>(_row["ID"]);
                PriceType = Utils.Converter.Convert<int?>(_row["PRICE_TYPE"]);
                BeginWeight = Utils.Converter.Convert<decimal?>(_row["BEGIN_WEIGHT"]);
                EndWeight = Utils.Converter.Convert<decimal?>(_row["END_WEIGHT"]);
                PriceValue = Utils.Converter.Convert<decimal?>(_row["PRICE"]);
                UnitWeight = Utils.Converter.Convert<decimal?>(_row["UNIT_WEIGHT"]);
                UnitPrice = Utils.Converter.Convert<decimal?>(_row["UNIT_PRICE"]);
            }
        }

        /// <summary>
        /// Imports price items from a spreadsheet for the selected price list and cargo type. The
        /// same three selection checks as Save run first, so nothing is read until PriceId, AreaId
        /// and CargoType are all set.
        /// </summary>
        public void Import()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                return;
            }

            if (AreaId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.Partition"));
                return;
            }

            if (CargoType == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.CargoType"));
                return;
            }

            //选择导入的文件
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // Only .xls and .xlsx files are offered. If the dialog is cancelled, nothing happens.
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                //获取扩展表的数据
                Dictionary<string, string> mappingFields = new Dictionary<string, string>();
                // Keys are spreadsheet column headers and values are the DataTable column names
                // used below. Most headers come from Utils.Language.Get, so the sheet's headers
                // must match the current language's labels. Dictionary.Add throws if two labels
                // turn out identical.
                mappingFields.Add("IsSelected", "IsSelected");
                mappingFields.Add(Utils.Language.Get("Lang.WeightBegin"), "BEGIN_WEIGHT");
                mappingFields.Add(Utils.Language.Get("Lang.WeightEnd"), "END_WEIGHT");
                mappingFields.Add(Utils.Language.Get("Lang.Price"), "PRICE");
                mappingFields.Add(Utils.Language.Get("Lang.Types"), "PRICE_TYPE");
                mappingFields.Add(Utils.Language.Get("Lang.UnitWeight"), "UNIT_WEIGHT");
                mappingFields.Add(Utils.Language.Get("Lang.UnitPrice"), "UNIT_PRICE");
                // The area id comes from each spreadsheet row, not from AreaId, so one file can
                // fill several areas. Only PriceId and CargoType come from the screen.
                mappingFields.Add("分区", "AREA_ID");
                DataTable exceldata = Utils.ExcelHelper.ExcelToTable(openFileDialog.FileName, mappingFields);

                //构造数据
                List<object> data = new List<object>();
                foreach (DataRow row in exceldata.Rows)
                {
                    // The spreadsheet holds the price type as one of four fixed labels, which map
                    // to codes 0 to 3. The mapped value goes into the PriceType property itself,
                    // so each imported row also updates the editor's visibility flags. A row whose
                    // label matches none of the four stops the import with a message before
                    // anything is posted.
                    switch (row["PRICE_TYPE"] as string)
                    {
                        case "速查":
                            PriceType = 0;
                            break;
                        case "总乘":
                            PriceType = 1;
                            break;
                        case "递增":
                            PriceType = 2;
                            break;
                        case "直乘":
                            PriceType = 3;
                            break;
                        default:
                            MessageBox.Show("Invalid price type");
                            return;
                    }

                    // Property names of the anonymous object become the JSON keys the server
                    // receives. priceType here is the code the switch just stored.
                    var o = new
                    {
                        priceId = PriceId,
                        areaId = Utils.Converter.Convert<decimal?>(row["AREA_ID"]),
                        cargoType = CargoType,
                        beginWeight = Utils.Converter.Convert<decimal?>(row["BEGIN_WEIGHT"]),
                        endWeight = Utils.Converter.Convert<decimal?>(row["END_WEIGHT"]),
                        price = Utils.Converter.Convert<decimal?>(row["PRICE"]),
                        priceType = PriceType,
                        unitWeight = Utils.Converter.Convert<decimal?>(row["UNIT_WEIGHT"]),
                        unitPrice = Utils.Converter.Convert<decimal?>(row["UNIT_PRICE"]),
                        remark = ""
                    };
                    data.Add(o);
                }

                //提交数据
                string jsonData = JsonConvert.SerializeObject(data);
                // The whole file is sent in one request. On success, the items of the current area
                // are reloaded and the editor is re-synced with whatever Row is bound.
                Utils.Result<int?> result = Utils.DataRequest.Post<int?>("/price/addBatchItem", jsonData, 60000, true);
                if (result.Status == "success")
                {
                    Utils.Toast.Show(Utils.Language.Get("Lang.SaveSuccess"));
                    LoadPriceItem();
                    PriceItemSelectionChanged();
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// Name and path are built from the same localized label, with the path placed under the
        /// current working directory. Both are handed to Utils.ExportUtils.DownloadTemplate.
        /// </summary>
        public void DownloadTemplate()
        {
            string name = $"{Utils.Language.Get("Lang.PartitionPriceListTemplate")}";
            string path = System.IO.Directory.GetCurrentDirectory() + $"\\{Utils.Language.Get("Lang.PartitionPriceListTemplate")}";
            Utils.ExportUtils.DownloadTemplate(name, path);
        }

        /// <summary>
        /// A refresh runs the full unfiltered Query, not the last Search.
        /// </summary>
        public void Refresh()
        {
            Query();
        }

        /// <summary>
        /// Filters price lists by name. Empty or null text gives "where 1=1", which returns all
        /// lists. Otherwise the text is bound as the ? parameter inside '%' || ? || '%', so "ab"
        /// matches a name such as "xabc". string.Format only splices in one of the two fixed where
        /// fragments.
        /// </summary>
        public void Search(string str)
        {
            string where = "";
            object[] args = new object[0];
            if (string.IsNullOrEmpty(str))
            {
                where = "where 1=1";
            }
            else
            {
                where = "where t.name like '%' || ? || '%'";
                args = new object[] { str };
            }

            // Unlike Query, fuel_fee is selected raw rather than as percent text, so it is read
            // below as a decimal, and only customs and fuel fees go into ATTR_FEES.
            string sql = string.Format("select t.id,t.name,t.customs_fee,t.fuel_fee,(case when t.discount is null or t.discount = 0 then null else (t.discount  * 100)||'%'  end) as discount,null as attr_fees from t_price t {0} order by name ", where);
            DataTable price = Utils.DataRequest.Query(sql, args, Utils.DataColumnUtils.IsSelectedDefaultFalse);

            foreach (DataRow row in price.Rows)
            {
                string str2 = "";
                decimal? customsFee = Utils.Converter.Convert<decimal?>(row["CUSTOMS_FEE"]);
                decimal? fuelFee = Utils.Converter.Convert<decimal?>(row["FUEL_FEE"]);

                if (customsFee != null && customsFee != 0)
                {
                    str2 += Utils.Language.Get("Lang.CustomsFee") + ":" + customsFee;
                }

                // The \r\n separator is added only when the customs line already exists, so the
                // text never starts with a line break.
                if (fuelFee != null && fuelFee != 0)
                {
                    if (!string.IsNullOrEmpty(str2)) { str2 += "\r\n"; }
                    str2 += Utils.Language.Get("Lang.FuelFee") + ":" + fuelFee;
                }

                row["ATTR_FEES"] = str2;
            }
            Price = price;
        }

        /// <summary>
        /// Adds or updates one price item, depending on whether PriceItemId is null. Price list,
        /// area and cargo type must all be set first, and each missing one stops the save with its
        /// own message.
        /// </summary>
        public void Save()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                return;
            }

            if (AreaId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.Partition"));
                return;
            }

            if (CargoType == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.CargoType"));
                return;
            }

            if (PriceItemId == null)
            {
                // For a new item, a missing price, unit weight or unit price is sent as 0. A type
                // 0 item with only PriceValue 12 posts price 12, unitWeight 0 and unitPrice 0.
                var o = new
                {
                    priceId = PriceId,
                    areaId = AreaId,
                    cargoType = CargoType,
                    beginWeight = BeginWeight,
                    endWeight = EndWeight,
                    price = PriceValue == null ? 0 : PriceValue,
                    priceType = PriceType,
                    unitWeight = UnitWeight == null ? 0 : UnitWeight,
                    unitPrice = UnitPrice == null ? 0 : UnitPrice,
                    remark = ""
                };

                // The required checks read from the built object, so begin weight, end weight and
                // price type are validated as they will be sent.
                if (o.beginWeight == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.WeightBegin"));
                    return;
                }

                if (o.endWeight == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.WeightEnd"));
                    return;
                }

                if (o.priceType == null)
                {
                    MessageBox.Show("Invalid price type");
                    return;
                }

                // The single new item is posted as one JSON object, not as an array as in the
                // import.
                string jsonData = JsonConvert.SerializeObject(o);
                var result = Utils.DataRequest.Post<int?>("/price/addItem", jsonData, 60000, true);
                if (result.Status == "success")
                {
                    Utils.Toast.Show(Utils.Language.Get("Lang.SaveSuccess"));
                    LoadPriceItem();
                    PriceItemSelectionChanged();
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            else
            {
                // The update path sends every field as it stands, nulls included, and runs no
                // required-field checks.
                var o = new
                {
                    id = PriceItemId,
                    priceId = PriceId,
                    areaId = AreaId,
                    cargoType = CargoType,
                    beginWeight = BeginWeight,
                    endWeight = EndWeight,
                    price = PriceValue,
                    priceType = PriceType,
                    unitWeight = UnitWeight,
                    unitPrice = UnitPrice,
                    remark = ""
                };
                string jsonData = JsonConvert.SerializeObject(o);
                var result = Utils.DataRequest.Post<int?>("/price/updateItem", jsonData, 60000, true);
                // The add path confirms success with Utils.Toast, while this path uses a
                // MessageBox. Both then reload items and re-sync the editor.
                if (result.Status == "success")
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveSuccess"));
                    LoadPriceItem();
                    PriceItemSelectionChanged();
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }
        /// <summary>
        /// Only the selected index changes, which makes IsAdd visible. The editor values stay until
        /// PriceItemSelectionChanged runs.
        /// </summary>
        public void Clear()
        {
            PriceItemSelectedIndex = -1;
        }
        /// <summary>
        /// Opens the price list editor with a null Id. The list is reloaded only when the dialog
        /// returns true.
        /// </summary>
        public void Create()
        {
            //新增运价
            Views.LC.PriceListEditWindow wpriceedit = new Views.LC.PriceListEditWindow();
            (wpriceedit.DataContext as PriceListEditViewModel).Id = null;
            if (wpriceedit.ShowDialog() == true)
            {
                Query();
            }
        }

        /// <summary>
        /// Passes the selected PriceId to the editor and reloads the list after the dialog closes,
        /// whatever the dialog returned.
        /// </summary>
        public void Modify()
        {
            if(PriceId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            Views.LC.PriceListEditWindow wpriceedit = new Views.LC.PriceListEditWindow();
            (wpriceedit.DataContext as PriceListEditViewModel).Id = PriceId;
            wpriceedit.ShowDialog();
            Query();
        }

        /// <summary>
        /// Sends only the selected list's id to /price/copy. On success, items and the price list
        /// are both reloaded.
        /// </summary>
        public void Copy()
        {
            if(PriceId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Tips.SelectedItemRequired"));
                return;
            }

            var o = new
            {
                id = PriceId
            };

            string jsonData = JsonConvert.SerializeObject(o);
            Utils.Result<int?> result = Utils.DataRequest.Post<int?>("/price/copy", jsonData, 60000, true);
            if (result.Status == "success")
            {
                MessageBox.Show(Utils.Language.Get("Lang.DoSuccess"));
                LoadPriceItem();
                Query();
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.DoFailed") + " " + result.Message);
            }
        }

        /// <summary>
        /// The cast to int is reached only after the null check above. After the area dialog
        /// closes, PriceSelected reloads the areas and resets AreaSelectedIndex to 0.
        /// </summary>
        public void AreaSetting()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                return;
            }

            Views.LC.PriceListAreaSettingWindow wpriceareasetting = new Views.LC.PriceListAreaSettingWindow();
            (wpriceareasetting.DataContext as PriceListAreaSettingViewModel).Id = (int)PriceId;
            wpriceareasetting.ShowDialog();

            PriceSelected();
        }

        /// <summary>
        /// Deletes the item in Row by posting a one-element JSON array of {id}. Any exception,
        /// including a failed conversion of the row's ID, is caught and its message shown.
        /// </summary>
        public void PriceItemsDelete()
        {
            try
            {
                if (Row == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                List<object> data = new List<object>();
                data.Add(new
                {
                    id = Utils.Converter.Convert<long>(Row["ID"])
                });

                string jsonData = JsonConvert.SerializeObject(data);
                var result = Utils.DataRequest.Post<int?>("/price/deleteItem", jsonData, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));
                    // PriceId, AreaId and CargoType are taken back from the deleted row, so
                    // LoadPriceItem queries that row's group. A row with PRICE_ID 7, AREA_ID 3 and
                    // CARGO_TYPE 1 reloads 7/3/1, and the CargoType setter re-syncs the cargo
                    // options.
                    PriceId = Utils.Converter.Convert<int?>(Row["PRICE_ID"]);
                    AreaId = Utils.Converter.Convert<int?>(Row["AREA_ID"]);
                    CargoType = Utils.Converter.Convert<int?>(Row["CARGO_TYPE"]);
                    LoadPriceItem();
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Deletes the selected price list. PriceId goes through ToString and long.Parse; a null
        /// PriceId gives an empty string, so Parse throws a FormatException, which the catch shows
        /// as a message.
        /// </summary>
        public void PriceDelete()
        {
            try
            {
                List<object> data = new List<object>();
                data.Add(new
                {
                    id = long.Parse(PriceId.ToString())
                });
                string jsonData = JsonConvert.SerializeObject(data);
                var result = Utils.DataRequest.Post<int?>("/price/delete", jsonData, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Branches on Row. With no item row bound, it deletes the whole selected price list, as
        /// PriceDelete does. With a row bound, it deletes only that item and then reloads both the
        /// items and the price list.
        /// </summary>
        public void Delete()
        {
            try
            {
                // A null PriceId in this branch makes long.Parse throw on the empty string. The
                // outer catch shows that message, and nothing is posted.
                if (Row == null)
                {
                    List<object> data2 = new List<object>();
                    data2.Add(new
                    {
                        id = long.Parse(PriceId.ToString())
                    });
                    string jsonData2 = JsonConvert.SerializeObject(data2);
                    var result2 = Utils.DataRequest.Post<int?>("/price/delete", jsonData2, 60000, true);
                    if (result2.Status == "success")
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + result2.Message);
                    }
                }
                else
                {
                    // The item id is read from Row before posting. The reload then uses the
                    // current PriceId, AreaId and CargoType as bound, not values taken from the
                    // row.
                    List<object> data = new List<object>();
                    data.Add(new
                    {
                        id = Utils.Converter.Convert<long>(Row["ID"])
                    });

                    string jsonData = JsonConvert.SerializeObject(data);
                    var result = Utils.DataRequest.Post<int?>("/price/deleteItem", jsonData, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));
                        LoadPriceItem();
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
