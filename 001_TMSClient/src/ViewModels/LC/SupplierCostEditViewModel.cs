/*
 * Backs an edit dialog for one price record with several fee fields. Query loads a row from
 * t_price by Id into the bindable properties. Save sends those properties back as JSON: to the add
 * endpoint when Id is empty, and to the update endpoint otherwise. Id must be set before
 * QueryCommand runs, because Query does nothing without it and Id raises no change notification.
 * The fuel fee is shown as the stored value times 100 and is divided by 100 again on save; a
 * successful save closes the window with a true dialog result.
 */
namespace TMS.Client.ViewModels.LC
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using TMS.Client.Utils;

    /// <summary>
    ///     运费报价编辑窗口
    /// </summary>
    public class SupplierCostEditViewModel : NotificationObject
    {
        /// <summary>
        /// Takes no parameter and runs Query, so the caller has to assign Id before executing it.
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// Receives the dialog window as its command parameter so Save can set its DialogResult and
        /// close it after a successful post.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        /// <summary>
        ///     构造函数
        /// </summary>
        public SupplierCostEditViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        #region Public properties
        /// <summary>
        ///     编号
        /// </summary>
        public int? Id { get; set; }
        private string _name;
        /// <summary>
        ///     名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // Each setter raises PropertyChanged with its own name, so the assignments made in
                // Query refresh the bound controls immediately.
                RaisePropertyChanged("Name");
            }
        }

        private decimal? _customsFee;
        /// <summary>
        /// 报关费
        /// </summary>
        public decimal? CustomsFee
        {
            get { return _customsFee; }
            set
            {
                _customsFee = value;
                RaisePropertyChanged("CustomsFee");
            }
        }

        /// <summary>
        /// Holds the fuel fee scaled by 100 relative to the stored fuel_fee column; Query
        /// multiplies by 100 and Save divides by 100.
        /// </summary>
        private decimal? _fuelFee;
        /// <summary>
        /// 油价
        /// </summary>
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
        /// <summary>
        /// 提货费
        /// </summary>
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
        /// <summary>
        /// 运费
        /// </summary>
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
        /// <summary>
        /// 包装费
        /// </summary>
        public decimal? PackagingFee
        {
            get { return _packagingFee; }
            set
            {
                _packagingFee = value;
                RaisePropertyChanged("PackagingFee");
            }
        }

        private decimal? _remoteCost;
        /// <summary>
        /// 偏远区域费
        /// </summary>
        public decimal? RemoteCost
        {
            get { return _remoteCost; }
            set
            {
                _remoteCost = value;
                RaisePropertyChanged("RemoteCost");
            }
        }

        private decimal? _inspectionFee;
        /// <summary>
        /// 查验费
        /// </summary>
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
        /// <summary>
        /// 其他费
        /// </summary>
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
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }
        #endregion

        /// <summary>
        ///     查询
        /// </summary>
        public void Query()
        {
            // Without an Id there is no row to load, so a new record keeps its empty fields.
            if (!Id.HasValue) return;
            // The id is bound through the ? placeholder from the parameter array instead of being
            // concatenated into the statement text.
            string sql =
                "select t.id,t.name,t.customs_fee,t.fuel_fee,t.pick_fee,t.ship_fee,t.pack_fee,t.check_fee,t.remote_fee,t.other_fee,t.discount from t_price t where t.id = ?";
            Dictionary<string, object> result =
                DataRequest.QueryDictionary(sql, new object[]
                {
                    Id
                });
            // Columns are read by upper-case keys, so the result dictionary must use those exact
            // keys; a missing key makes the dictionary indexer throw KeyNotFoundException.
            Name = Converter.Convert<string>(result["NAME"]);
            CustomsFee = Converter.Convert<decimal?>(result["CUSTOMS_FEE"]);
            // A null fuel fee shows as 0 rather than empty. Otherwise the value is multiplied by
            // 100 and rounded to a whole number with Math.Round's default to-even rule, so 0.125
            // gives 12.5 and then 12, while 0.135 gives 13.5 and then 14.
            FuelFee = result["FUEL_FEE"] == null
                ? decimal.Zero
                : Math.Round(Converter.Convert<decimal?>(result["FUEL_FEE"]).Value * 100);
            DeliveryFee = Converter.Convert<decimal?>(result["PICK_FEE"]);
            DeliveryCharges = Converter.Convert<decimal?>(result["SHIP_FEE"]);
            RemoteCost = Converter.Convert<decimal?>(result["REMOTE_FEE"]);
            PackagingFee = Converter.Convert<decimal?>(result["PACK_FEE"]);
            InspectionFee = Converter.Convert<decimal?>(result["CHECK_FEE"]);
            OtherFee = Converter.Convert<decimal?>(result["OTHER_FEE"]);
            Discount = Converter.Convert<decimal?>(result["DISCOUNT"]);
        }

        /// <summary>
        ///     保存
        /// </summary>
        public void Save(Window window)
        {
            // No Id means a new record posted to /price/add; with an Id the existing record is
            // sent to /price/update.
            if (!Id.HasValue)
            {
                // fuel_fee reverses Query's scaling: 12 becomes 0.12, and 12.5 becomes 0.125,
                // rounded to even at two places to 0.12. An empty FuelFee is sent as 0, not null,
                // while the other fees keep null.
                var data = new
                {
                    name = Converter.Convert<string>(Name),
                    customs_fee = Converter.Convert<decimal?>(CustomsFee),
                    fuel_fee = FuelFee.HasValue ? Math.Round(FuelFee.Value / 100, 2) : decimal.Zero,
                    discount = Converter.Convert<decimal?>(Discount),
                    pick_fee = Converter.Convert<decimal?>(DeliveryFee),
                    ship_fee = Converter.Convert<decimal?>(DeliveryCharges),
                    pack_fee = Converter.Convert<decimal?>(PackagingFee),
                    check_fee = Converter.Convert<decimal?>(InspectionFee),
                    remote_fee = Converter.Convert<decimal?>(RemoteCost),
                    other_fee = Converter.Convert<decimal?>(OtherFee),
                    memo = ""
                };

                // Only the add path requires a name; the check runs after the payload is built but
                // before anything is sent.
                if (string.IsNullOrWhiteSpace(data.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }

                try
                {
                    // The anonymous type's member names become the JSON keys exactly as written,
                    // including the lower-case underscore style.
                    string json = JsonConvert.SerializeObject(data);
                    Result<int?> result =
                        DataRequest.Post<int?>("/price/add", json, 60000, true);
                    // Only the exact status string "success" counts as saved; any other status
                    // shows the returned message and keeps the window open for correction.
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        // Setting DialogResult to true before closing makes ShowDialog return true
                        // to the code that opened the window.
                        window.DialogResult = true;
                        window.Close();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from serialization or the request is shown as its message, and
                    // the window stays open.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Same payload as the add path, plus id and statuss, which is always sent as 0.
                var data = new
                {
                    id = Converter.Convert<int?>(Id),
                    name = Converter.Convert<string>(Name),
                    customs_fee = Converter.Convert<decimal?>(CustomsFee),
                    fuel_fee = FuelFee.HasValue ? Math.Round(FuelFee.Value / 100, 2) : decimal.Zero,
                    discount = Converter.Convert<decimal?>(Discount),
                    pick_fee = Converter.Convert<decimal?>(DeliveryFee),
                    ship_fee = Converter.Convert<decimal?>(DeliveryCharges),
                    pack_fee = Converter.Convert<decimal?>(PackagingFee),
                    check_fee = Converter.Convert<decimal?>(InspectionFee),
                    remote_fee = Converter.Convert<decimal?>(RemoteCost),
                    other_fee = Converter.Convert<decimal?>(OtherFee),
                    statuss = 0,
                    memo = ""
                };

                if (!data.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.PriceList"));
                    return;
                }

                try
                {
                    string json = JsonConvert.SerializeObject(data);
                    // Uses the same timeout and flag as the add request, and the response is
                    // handled the same way.
                    Result<int?> result =
                        DataRequest.Post<int?>("/price/update", json, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        window.DialogResult = true;
                        window.Close();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        ///     取消
        /// </summary>
        public void Cancel(Window window)
        {
            // Closing without setting DialogResult makes ShowDialog return false, and nothing is
            // posted.
            window.Close();
        }
    }
}
