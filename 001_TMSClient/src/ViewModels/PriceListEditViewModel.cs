/*
 * Backs a dialog that creates or edits one price list: a t_price record with fixed fees, a
 * discount and three free-text fee sections. Query sets the visibility that the W_Price permission
 * controls and, when Id is set, loads the record into the properties. Save posts the properties to
 * /price/add when Id is null, or to /price/update otherwise, and on success closes the window with
 * DialogResult true. The fuel fee is read from the database as a fraction but shown as a percent:
 * it is multiplied by 100 on load and divided by 100 on save.
 */
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class PriceListEditViewModel : NotificationObject
    {
        /// <summary>
        /// IsDisplayM and PriceAuth carry the same permission result, once as a bool and once as
        /// the WPF Visibility names Visible or Collapsed.
        /// </summary>
        private bool _isDisplayM = false;
        private string _priceAuth;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }
        public string PriceAuth
        {
            get { return _priceAuth; }
            set { _priceAuth = value; RaisePropertyChanged("PriceAuth"); }
        }
        /// <summary>
        /// A null Id means a new price list; it decides whether Query loads anything and which
        /// branch Save takes.
        /// </summary>
        public int? Id { get; set; }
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
        private decimal? _customsFee;
        public decimal? CustomsFee
        {
            get { return _customsFee; }
            set
            {
                _customsFee = value;
                RaisePropertyChanged("CustomsFee");
            }
        }
        private decimal? _fuelFee;
        public decimal? FuelFee
        {
            get { return _fuelFee; }
            set
            {
                _fuelFee = value;
                RaisePropertyChanged("FuelFee");
            }
        }
        private decimal? _deliveryFee;
        public decimal? DeliveryFee
        {
            get { return _deliveryFee; }
            set
            {
                _deliveryFee = value;
                RaisePropertyChanged("DeliveryFee");
            }
        }
        private decimal? _deliveryCharges;
        public decimal? DeliveryCharges
        {
            get { return _deliveryCharges; }
            set
            {
                _deliveryCharges = value;
                RaisePropertyChanged("DeliveryCharges");
            }
        }
        private decimal? _packagingFee;
        public decimal? PackagingFee
        {
            get { return _packagingFee; }
            set
            {
                _packagingFee = value;
                RaisePropertyChanged("PackagingFee");
            }
        }
        private decimal? _inspectionFee;
        public decimal? InspectionFee
        {
            get { return _inspectionFee; }
            set
            {
                _inspectionFee = value;
                RaisePropertyChanged("InspectionFee");
            }
        }
        private decimal? _otherFee;
        public decimal? OtherFee
        {
            get { return _otherFee; }
            set
            {
                _otherFee = value;
                RaisePropertyChanged("OtherFee");
            }
        }
        private decimal? _discount;
        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }
        /// <summary>
        /// The three documents start non-null so Query can set their Text directly. They hold the
        /// free-text remote, tariff and non-standard fee entries.
        /// </summary>
        private TextDocument _nonstandardFeeDocument = new TextDocument();
        public TextDocument NonstandardFeeDocument
        {
            get { return _nonstandardFeeDocument; }
            set
            {
                _nonstandardFeeDocument = value;
                RaisePropertyChanged("NonstandardFeeDocument");
            }
        }
        private TextDocument _tariffFeeDocument = new TextDocument();
        public TextDocument TariffFeeDocument
        {
            get { return _tariffFeeDocument; }
            set
            {
                _tariffFeeDocument = value;
                RaisePropertyChanged("TariffFeeDocument");
            }
        }
        private TextDocument _remoteCostDocument = new TextDocument();
        public TextDocument RemoteCostDocument
        {
            get { return _remoteCostDocument; }
            set
            {
                _remoteCostDocument = value;
                RaisePropertyChanged("RemoteCostDocument");
            }
        }

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public PriceListEditViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        public void Query()
        {
            IsDisplayM = UserPermition.HasPermition("W_Price");
            if (IsDisplayM)
            {
                PriceAuth = "Visible";
            }
            else
            {
                PriceAuth = "Collapsed";
            }
            // With no Id there is nothing to load, but the permission flags above have already
            // been set.
            if (!Id.HasValue)
            {
                return;
            }
            string sql = @"select t.id,t.name,t.customs_fee,t.fuel_fee,t.pick_fee,t.ship_fee,t.pack_fee,t.check_fee,t.remote_fee,t.other_fee,t.tariff_fee,t.non_standard_fee,t.discount from t_price t where t.id = ?";
            var res = DataRequest.QueryDictionary(sql, new object[] { Id });
            // A null result leaves every property as it was.
            if (res == null) return;
            Name = Converter.Convert<string>(res["NAME"]);
            CustomsFee = Converter.Convert<decimal?>(res["CUSTOMS_FEE"]);
            // A stored 0.0525 shows as 5.25, multiplied by 100 and rounded to 2 places; a null
            // column shows 0.
            FuelFee = res["FUEL_FEE"] == null ? 0 : Math.Round(Converter.Convert<decimal?>(res["FUEL_FEE"]).Value * 100,2);
            // Column names differ from property names: PICK_FEE feeds DeliveryFee, SHIP_FEE
            // DeliveryCharges, PACK_FEE PackagingFee and CHECK_FEE InspectionFee.
            DeliveryFee = Converter.Convert<decimal?>(res["PICK_FEE"]);
            DeliveryCharges = Converter.Convert<decimal?>(res["SHIP_FEE"]);
            PackagingFee = Converter.Convert<decimal?>(res["PACK_FEE"]);
            InspectionFee = Converter.Convert<decimal?>(res["CHECK_FEE"]);
            OtherFee = Converter.Convert<decimal?>(res["OTHER_FEE"]);
            Discount = Converter.Convert<decimal?>(res["DISCOUNT"]);
            // Null text columns become empty text in the editors; REMOTE_FEE feeds
            // RemoteCostDocument.
            RemoteCostDocument.Text = Converter.Convert<string>(res["REMOTE_FEE"]) ?? "";
            TariffFeeDocument.Text = Converter.Convert<string>(res["TARIFF_FEE"]) ?? "";
            NonstandardFeeDocument.Text = Converter.Convert<string>(res["NON_STANDARD_FEE"]) ?? "";
        }

        public void Save(Window window)
        {
            if (!Id.HasValue)
            {
                // Payload keys follow the property names, not the column names, and description is
                // always sent empty.
                var param = new
                {
                    name = Converter.Convert<string>(Name),
                    customsFee = Converter.Convert<decimal?>(CustomsFee),
                    fuelFee = FuelFee.HasValue? Math.Round(FuelFee.Value / 100, 4):0,
                    discount = Converter.Convert<decimal?>(Discount),
                    deliveryFee = Converter.Convert<decimal?>(DeliveryFee),
                    deliveryCharges = Converter.Convert<decimal?>(DeliveryCharges),
                    packagingFee = Converter.Convert<decimal?>(PackagingFee),
                    inspectionFee = Converter.Convert<decimal?>(InspectionFee),
                    otherFee = Converter.Convert<decimal?>(OtherFee),
                    description = "",
                    remoteCost = RemoteCostDocument.Text,
                    tariffFee = TariffFeeDocument.Text,
                    nonstandardFee = NonstandardFeeDocument.Text
                };
                // Only the add branch requires a name, and whitespace-only text counts as missing.
                if (string.IsNullOrWhiteSpace(param.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                if (string.IsNullOrEmpty(param.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                try
                {
                    var json = JsonConvert.SerializeObject(param);
                    Result<int?> res = DataRequest.Post<int?>("/price/add", json, 1000 * 60,true);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        // DialogResult true is what ShowDialog returns to the caller. On failure
                        // the window stays open with the entered values.
                        window.DialogResult = true;
                        window.Close();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed")+" "+res.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // The update payload is the add payload plus id, and it does not check the name.
                var param = new
                {
                    id = Converter.Convert<int?>(Id),
                    name = Converter.Convert<string>(Name),
                    customsFee = Converter.Convert<decimal?>(CustomsFee),
                    fuelFee = FuelFee.HasValue ? Math.Round(FuelFee.Value / 100, 4) : 0,
                    discount = Converter.Convert<decimal?>(Discount),
                    deliveryFee = Converter.Convert<decimal?>(DeliveryFee),
                    deliveryCharges = Converter.Convert<decimal?>(DeliveryCharges),
                    packagingFee = Converter.Convert<decimal?>(PackagingFee),
                    inspectionFee = Converter.Convert<decimal?>(InspectionFee),
                    otherFee = Converter.Convert<decimal?>(OtherFee),
                    description = "",
                    remoteCost = RemoteCostDocument.Text,
                    tariffFee = TariffFeeDocument.Text,
                    nonstandardFee = NonstandardFeeDocument.Text
                };
                if (!param.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                    return;
                }
                try
                {
                    var json = JsonConvert.SerializeObject(param);
                    Result<int?> res = DataRequest.Post<int?>("/price/update", json, 1000 * 60, true);
                    if (res.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        window.DialogResult = true;
                        window.Close();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed")+" "+ res.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false.
        /// </summary>
        public void Cancel(Window window)
        {
            window.Close();
        }
    }
}
