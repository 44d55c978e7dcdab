/*
 * Lets a user browse supplier price tables from t_price, see the delivery areas of a selected
 * table, and edit that table's weight-banded price items for one area and cargo type. The view
 * binds selections into shared state: PriceId picks a table, AreaId an area, CargoType a parcel
 * kind, and Row the chosen item. The usual flow is Query or Search filling Price, then
 * PriceSelected filling Area, then LoadPriceItem filling PriceItem, then PriceItemSelectionChanged
 * copying Row into the edit fields, and finally Save. Table-level actions (create, modify, copy,
 * area setting, delete) open dialogs or post JSON to server endpoints and then reload the affected
 * lists.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.LC;

namespace TMS.Client.ViewModels.LC
{
    public class SupplierCostManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Index of the selected price item, where -1 means nothing is selected; IsModify and IsAdd
        /// are derived from it.
        /// </summary>
        private int _priceItemSelectedIndex = -1;

        //price item
        private int? _priceItemId;

        /// <summary>
        /// Price type code for the edited item; Save's add path accepts only 0, 1 or 2, and the
        /// three *PriceVisible properties are derived from it.
        /// </summary>
        private int? _priceType;
        private decimal? _beginWeight;
        private decimal? _endWeight;
        private decimal? _priceValue;
        private decimal? _unitWeight;
        private decimal? _unitPrice;

        /// <summary>
        /// Rows of t_price with a client-built ATTR_FEES column; Query and Search replace the whole
        /// table.
        /// </summary>
        private DataTable _price;
        /// <summary>
        /// One row per area of the selected price table, filled by PriceSelected.
        /// </summary>
        private DataTable _area;
        /// <summary>
        /// Items for the current PriceId, AreaId and CargoType, filled by LoadPriceItem.
        /// </summary>
        private DataTable _priceItem;
        /// <summary>
        /// Selected item row, pushed in by the view; read by PriceItemSelectionChanged and Delete.
        /// </summary>
        private DataRowView _row;

        private int? _priceId;
        private int? _areaId;
        /// <summary>
        /// Defaults to 1, so TypePackage reads true before the user picks a cargo type.
        /// </summary>
        private int? _cargoType = 1;

        private int? _areaSelectedIndex;

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand PriceSelectedCommand { get; private set; }

        public DelegateCommand AreaSelectedCommand { get; private set; }

        public DelegateCommand CargoTypeSelectedCommand { get; private set; }

        public DelegateCommand CreateCommand { get; private set; }

        public DelegateCommand ModifyCommand { get; private set; }

        public DelegateCommand CopyCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand AreaSettingCommand { get; private set; }

        public DelegateCommand ClearCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand PriceItemSelectionChangedCommand { get; private set; }

        /// <summary>
        /// Stores the name of the element that took focus; nothing else in the class reads
        /// FocusedElement.
        /// </summary>
        public DelegateCommand<string> FocusCommand { get; private set; }

        /// <summary>
        /// Assigned to Search in the constructor; it is public and settable so the view can invoke
        /// it with the search text.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        /// <summary>
        /// Null puts Save on its add path, and any value puts it on its update path;
        /// PriceItemSelectionChanged sets it from the ID column of Row.
        /// </summary>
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
        /// Visibility strings follow PriceType: 0 shows the total price, 1 shows the unit price,
        /// and 2 shows both the first price and the unit price. For example, PriceType 2 gives
        /// FirstPriceVisible and UnitPriceVisible the value "visible" and TotalPriceVisible the
        /// value "Collapsed".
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
                return PriceType == 1 || PriceType == 2 ? "visible" : "Collapsed";
            }
        }

        /// <summary>
        /// Also raises the three visibility names, because they are computed from this value and
        /// have no setters of their own.
        /// </summary>
        public int? PriceType
        {
            get { return _priceType; }
            set
            {
                _priceType = value;
                RaisePropertyChanged("PriceType");
                RaisePropertyChanged("FirstPriceVisible");
                RaisePropertyChanged("TotalPriceVisible");
                RaisePropertyChanged("UnitPriceVisible");
            }
        }

        public decimal? BeginWeight
        {
            get { return _beginWeight; }
            set
            {
                _beginWeight = value;
                RaisePropertyChanged("BeginWeight");
            }
        }

        public decimal? EndWeight
        {
            get { return _endWeight; }
            set
            {
                _endWeight = value;
                RaisePropertyChanged("EndWeight");
            }
        }

        public decimal? PriceValue
        {
            get { return _priceValue; }
            set
            {
                _priceValue = value;
                RaisePropertyChanged("PriceValue");
            }
        }

        public decimal? UnitWeight
        {
            get { return _unitWeight; }
            set
            {
                _unitWeight = value;
                RaisePropertyChanged("UnitWeight");
            }
        }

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
        /// Bound list of price tables; the setter raises change notification so a replaced table is
        /// shown.
        /// </summary>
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
        /// No change notification: the view writes this value and the code only reads it.
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
            }
        }

        /// <summary>
        /// Also raises IsModify and IsAdd because both are computed from this index.
        /// </summary>
        public int PriceItemSelectedIndex
        {
            get
            {
                return _priceItemSelectedIndex;
            }
            set
            {
                _priceItemSelectedIndex = value;
                RaisePropertyChanged("PriceItemSelectedIndex");
                RaisePropertyChanged("IsModify");
                RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// Exactly one of IsModify and IsAdd is "Visible" at any time: IsModify when an item is
        /// selected, IsAdd when the index is -1.
        /// </summary>
        public string IsModify
        {
            get
            {
                return PriceItemSelectedIndex != -1 ? "Visible" : "Collapsed";
            }
        }

        public string IsAdd
        {
            get
            {
                return PriceItemSelectedIndex == -1 ? "Visible" : "Collapsed";
            }
        }

        public int? PriceId
        {
            get
            {
                return _priceId;
            }
            set
            {
                _priceId = value;
                RaisePropertyChanged("PriceId");
            }
        }

        public int? AreaId
        {
            get
            {
                return _areaId;
            }
            set
            {
                _areaId = value;
                RaisePropertyChanged("AreaId");
            }
        }

        /// <summary>
        /// Raises the three Type* names rather than CargoType, so radio buttons bound to them
        /// follow a change in cargo type.
        /// </summary>
        public int? CargoType
        {
            get { return _cargoType; }
            set
            {
                _cargoType = value;
                RaisePropertyChanged("TypeFile");
                RaisePropertyChanged("TypePackage");
                RaisePropertyChanged("TypeBag");
            }
        }

        /// <summary>
        /// Radio-button style flag: setting true makes cargo type 0, setting false changes nothing.
        /// All three names are raised so the other two buttons refresh; for example, after TypeBag
        /// = true, _cargoType is 2, and both TypeFile and TypePackage read false.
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

        /// <summary>
        /// Same pattern as TypeFile, mapped to cargo type 1.
        /// </summary>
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

        /// <summary>
        /// Same pattern as TypeFile, mapped to cargo type 2.
        /// </summary>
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
        /// Nullable index into Area; PriceSelected sets it to 0 after each reload so the first area
        /// row is chosen.
        /// </summary>
        public int? AreaSelectedIndex
        {
            get
            {
                return _areaSelectedIndex;
            }
            set
            {
                _areaSelectedIndex = value;
                RaisePropertyChanged("AreaSelectedIndex");
            }
        }

        public string FocusedElement { get; set; }

        /// <summary>
        /// Wires commands to handlers. Changing the cargo type calls LoadPriceItem directly, and
        /// AreaSelected goes through to the same method, so either selection reloads the item list
        /// with the current keys.
        /// </summary>
        public SupplierCostManagementViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.PriceSelectedCommand = new DelegateCommand(PriceSelected);
            this.AreaSelectedCommand = new DelegateCommand(AreaSelected);
            this.AreaSettingCommand = new DelegateCommand(AreaSetting);
            this.CargoTypeSelectedCommand = new DelegateCommand(LoadPriceItem);
            this.SaveCommand = new DelegateCommand(Save);
            this.ModifyCommand = new DelegateCommand(Modify);
            this.CopyCommand = new DelegateCommand(Copy);
            this.DeleteCommand = new DelegateCommand(Delete);
            this.ClearCommand = new DelegateCommand(Clear);
            this.CreateCommand = new DelegateCommand(Create);
            this.FocusCommand = new DelegateCommand<string>(Focus);
            this.PriceItemSelectionChangedCommand = new DelegateCommand(PriceItemSelectionChanged);

            this.SearchAction = new Action<string>(Search);
        }

        public void Focus(string element)
        {
            this.FocusedElement = element;
        }

        /// <summary>
        /// Loads every price table ordered by name. The SQL returns fuel_fee and discount as
        /// percentage text: a stored 0.12 becomes '12%' through multiplying by 100 and appending
        /// '%' with Oracle-style ||, and null or 0 becomes null. attr_fees is selected as null only
        /// to reserve a column that the loop below fills in.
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
                                   t.remote_fee,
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
            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            // For each row, builds multi-line text listing each non-empty fee in a fixed order as
            // label:value, joined with CRLF. For example, a customs fee of 5, a fuel fee of '12%'
            // and all other fees null or 0 give the customs label, ":5", CRLF, then the fuel label
            // and ":12%".
            foreach (DataRow row in dt.Rows)
            {
                string attrs = "";
                decimal? customs_fee = Converter.Convert<decimal?>(row["CUSTOMS_FEE"]);
                // Read as a string because the SQL already formatted it as a percentage; the SQL
                // turned 0 into null, so only a null or empty check is needed.
                string fuel_fee = Converter.Convert<string>(row["FUEL_FEE"]);
                decimal? pick_fee = Converter.Convert<decimal?>(row["PICK_FEE"]);
                decimal? ship_fee = Converter.Convert<decimal?>(row["SHIP_FEE"]);
                decimal? pack_fee = Converter.Convert<decimal?>(row["PACK_FEE"]);
                decimal? check_fee = Converter.Convert<decimal?>(row["CHECK_FEE"]);
                decimal? remote_fee = Converter.Convert<decimal?>(row["REMOTE_FEE"]);
                decimal? other_fee = Converter.Convert<decimal?>(row["OTHER_FEE"]);
                // The first fee added needs no separator; each later block adds CRLF only when
                // text already exists, so no string starts or ends with a line break.
                if (customs_fee != null && customs_fee != 0)
                {
                    attrs += Language.Get("Lang.CustomsFee") + ":" + customs_fee;
                }

                if (!string.IsNullOrEmpty(fuel_fee))
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.FuelFee") + ":" + fuel_fee;
                }

                if (pick_fee != null && pick_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.PickFee") + ":" + pick_fee;
                }

                if (ship_fee != null && ship_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.ShipFee") + ":" + ship_fee;
                }

                if (pack_fee != null && pack_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.PackFee") + ":" + pack_fee;
                }

                if (check_fee != null && check_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.CheckFee") + ":" + check_fee;
                }

                if (remote_fee != null && remote_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.RemoteFee") + ":" + remote_fee;
                }

                if (other_fee != null && other_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.OtherFee") + ":" + other_fee;
                }

                // Overwrites the null placeholder column, and is set to an empty string when every
                // fee is null or zero.
                row["ATTR_FEES"] = attrs;
            }
            // Assigned after the loop, so the binding receives a table whose fee text is already
            // complete.
            this.Price = dt;
        }

        /// <summary>
        /// Loads the areas of the selected table. The query groups by area_id and uses Oracle's
        /// wm_concat to join the t_area names of each area into one comma-separated area_name.
        /// PriceId is passed as a bound parameter.
        /// </summary>
        public void PriceSelected()
        {
            string sql = @"select t.area_id,wm_concat(t.name) as area_name from t_area t where t.price_id = ? group by t.area_id";
            this.Area = DataRequest.Query(sql, new object[] { PriceId }, DataColumnUtils.IsSelectedDefaultFalse);
            // Resets the selection to the first area row on every reload of Area.
            this.AreaSelectedIndex = 0;
        }

        public void AreaSelected()
        {
            LoadPriceItem();
        }

        /// <summary>
        /// Fetches the items matching all three current keys, PriceId, AreaId and CargoType, as
        /// positional parameters in that order to match the three ? markers. The rows are ordered
        /// by begin_weight so the weight bands appear in ascending order.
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
            this.PriceItem = DataRequest.Query(sql, new object[] { PriceId, AreaId, CargoType }, DataColumnUtils.IsSelectedDefaultFalse);
        }

        /// <summary>
        /// Copies the selected row into the edit fields. With no row, it clears them, sets
        /// PriceId-independent fields to null and sets PriceType to 0 (the total-price layout); the
        /// resulting null PriceItemId makes the next Save add a new item instead of updating one.
        /// </summary>
        public void PriceItemSelectionChanged()
        {
            if (Row == null)
            {
                PriceItemId = null;
                PriceType = 0;
                BeginWeight = null;
                EndWeight = null;
                PriceValue = null;
                UnitWeight = null;
                UnitPrice = null;
            }
            else
            {
                PriceItemId = Converter.Convert<int?>(_row["ID"]);
                PriceType = Converter.Convert<int?>(_row["PRICE_TYPE"]);
                BeginWeight = Converter.Convert<decimal?>(_row["BEGIN_WEIGHT"]);
                EndWeight = Converter.Convert<decimal?>(_row["END_WEIGHT"]);
                PriceValue = Converter.Convert<decimal?>(_row["PRICE"]);
                UnitWeight = Converter.Convert<decimal?>(_row["UNIT_WEIGHT"]);
                UnitPrice = Converter.Convert<decimal?>(_row["UNIT_PRICE"]);
            }
        }

        /// <summary>
        /// Reloads price tables filtered by name. Empty or null input uses a where clause that is
        /// always true, with no arguments. Other input becomes a LIKE pattern with wildcards on
        /// both sides (for example "air" becomes "%air%"), passed as a parameter.
        /// </summary>
        public void Search(string str)
        {
            string where = "";
            object[] args = null;

            if (string.IsNullOrEmpty(str))
            {
                where = "where 1=1";
            }
            else
            {
                where = "where t.name like ?";
                args = new object[] { "%" + str + "%" };
            }

            // string.Format inserts only one of the two fixed where clauses above; the user's text
            // reaches the query only through args.
            string sql = string.Format("select t.id,t.name,t.customs_fee,t.fuel_fee,(case when t.discount is null or t.discount = 0 then null else (t.discount  * 100)||'%'  end) as discount,null as attr_fees from t_price t {0} order by name ", where);
            // Uses the overload without arguments when there is no parameter to bind.
            DataTable data = args == null
                ? DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse)
                : DataRequest.Query(sql, args, DataColumnUtils.IsSelectedDefaultFalse);
            // Only the customs and fuel fees are summarised here. This query returns fuel_fee
            // unformatted, so it is read as a decimal and shown as stored.
            foreach (DataRow row in data.Rows)
            {
                string attrs = "";
                decimal? customs_fee = Converter.Convert<decimal?>(row["CUSTOMS_FEE"]);
                decimal? fuel_fee = Converter.Convert<decimal?>(row["FUEL_FEE"]);
                if (customs_fee != null && customs_fee != 0)
                {
                    attrs += Language.Get("Lang.CustomsFee") + ":" + customs_fee;
                }

                if (fuel_fee != null && fuel_fee != 0)
                {
                    if (!string.IsNullOrEmpty(attrs))
                    {
                        attrs += "\r\n";
                    }
                    attrs += Language.Get("Lang.FuelFee") + ":" + fuel_fee;
                }

                row["ATTR_FEES"] = attrs;
            }
            this.Price = data;
        }

        /// <summary>
        /// The three guards each show a prompt and return without posting anything. After them,
        /// PriceItemId chooses between adding a new item and updating the selected one.
        /// </summary>
        public void Save()
        {
            if (PriceId == null)
            {
                MessageBox.Show("请选择价格表");
                return;
            }
            if (AreaId == null)
            {
                MessageBox.Show("请选择分区");
                return;
            }
            if (CargoType == null)
            {
                MessageBox.Show("请选择包裹类型");
                return;
            }
            // Add path: price, unitWeight and unitPrice default to 0 when empty, while beginWeight
            // and endWeight are required and are checked after the object is built.
            if (PriceItemId == null)
            {
                //add
                var item = new
                {
                    priceId = PriceId,
                    areaId = AreaId,
                    cargoType = CargoType,
                    beginWeight = BeginWeight,
                    endWeight = EndWeight,
                    price = PriceValue != null ? PriceValue : 0.0M,
                    priceType = PriceType,
                    unitWeight = UnitWeight != null ? UnitWeight : 0.0M,
                    unitPrice = UnitPrice != null ? UnitPrice : 0.0M,
                    remark = ""
                };

                //验证必填项
                if (item.beginWeight == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WeightBegin"));
                    return;
                }

                if (item.endWeight == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WeightEnd"));
                    return;
                }

                // Lifted comparisons treat null as different from 0, 1 and 2, so a null PriceType
                // is rejected together with any other code.
                if (item.priceType != 0 &&
                    item.priceType != 1 &&
                    item.priceType != 2)
                {
                    MessageBox.Show("Invalid price type");
                    return;
                }

                // The property names of the anonymous object become the JSON keys, so renaming one
                // changes the payload sent to the server.
                string json = JsonConvert.SerializeObject(item);
                var result = DataRequest.Post<int?>("/price/addItem", json, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Reloads the item list, then copies the current Row back into the edit fields
                    // so the form matches what is shown.
                    LoadPriceItem();
                    PriceItemSelectionChanged();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            else
            {
                MessageBox.Show("修改");
                // Update path: includes priceItemId and sends every field as it is, nulls
                // included, with no required-field or price-type checks.
                var item = new
                {
                    priceItemId = PriceItemId,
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
                string json = JsonConvert.SerializeObject(item);
                var result = DataRequest.Post<int?>("/price/updateItem", json, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    LoadPriceItem();
                    PriceItemSelectionChanged();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// Setting the index to -1 makes IsAdd visible and IsModify collapsed, the state that goes
        /// with adding a new item.
        /// </summary>
        public void Clear()
        {
            this.PriceItemSelectedIndex = -1;
        }

        /// <summary>
        /// A null Id on the edit dialog's view model asks for a new price table; the list is
        /// reloaded only when the dialog returns true.
        /// </summary>
        public void Create()
        {
            var win = new SupplierCostEditWindow();
            (win.DataContext as SupplierCostEditViewModel).Id = null;
            bool? isok = win.ShowDialog();
            if (isok == true)
            {
                this.Query();
            }
        }

        /// <summary>
        /// Same dialog as Create, but given the selected PriceId so it edits that table; it
        /// requires a selection.
        /// </summary>
        public void Modify()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            var win = new SupplierCostEditWindow();
            (win.DataContext as SupplierCostEditViewModel).Id = this.PriceId;
            bool? isok = win.ShowDialog();
            if (isok == true)
            {
                this.Query();
            }
        }

        /// <summary>
        /// Posts {"id": PriceId} to the copy endpoint and then reloads both the items and the
        /// tables, so a new table from the copy appears in the list.
        /// </summary>
        public void Copy()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Language.Get("Lang.Tips.SelectedItemRequired"));
                return;
            }
            var date = new { id = PriceId };
            string json = JsonConvert.SerializeObject(date);
            var result = DataRequest.Post<int?>("/price/copy", json, 60000, true);
            if (result.Status == "success")
            {
                MessageBox.Show(Language.Get("Lang.DoSuccess"));
                LoadPriceItem();
                Query();
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.DoFailed") + " " + result.Message);
            }
        }

        /// <summary>
        /// The guard ensures PriceId.Value below cannot throw; when the dialog returns true,
        /// PriceSelected reloads the area list the dialog may have changed.
        /// </summary>
        public void AreaSetting()
        {
            if (PriceId == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                return;
            }
            var win = new SupplierCostAreaSettingWindow();
            (win.DataContext as SupplierCostAreaSettingViewModel).Id = PriceId.Value;
            bool? isok = win.ShowDialog();
            if (isok == true)
            {
                this.PriceSelected();
            }
        }

        /// <summary>
        /// With no item row selected, deletes the whole price table PriceId; otherwise deletes only
        /// the selected item by its ID. Both send a JSON array holding one object, such as
        /// [{"id":42}]. Any exception, including a parse failure when PriceId is null (ToString
        /// gives "" and Int64.Parse throws), is caught and its message is shown.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (Row == null)
                {
                    List<object> list = new List<object>();
                    Dictionary<string, Int64> dt = new Dictionary<string, Int64>();
                    dt.Add("id", Int64.Parse(PriceId.ToString()));
                    list.Add(dt);
                    string json = JsonConvert.SerializeObject(list);
                    var result = DataRequest.Post<int?>("/price/delete", json, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                    }
                }
                else
                {
                    List<object> list = new List<object>();
                    Dictionary<string, Int64> dt = new Dictionary<string, Int64>();
                    dt.Add("id", Converter.Convert<Int64>(Row["ID"]));
                    list.Add(dt);
                    string json = JsonConvert.SerializeObject(list);
                    var result = DataRequest.Post<int?>("/price/deleteItem", json, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                        // After an item delete, both lists are reloaded, so the item grid and the
                        // table list are refreshed from the server.
                        LoadPriceItem();
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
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
