/*
 * Backs the pick-up edit dialog for both creating and editing. The opener sets Id; Query fills
 * every field from the pick-up row with that id, and Update validates the fields and posts them to
 * one add-or-update endpoint. A null or non-positive Id changes only which success or failure text
 * is shown, because the same model is posted either way. Update and CloseWindown take the dialog
 * Window and end it by setting DialogResult: true after a successful save, false on close. The
 * list page uses that result to decide whether to reload.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using System.Windows;

namespace TMS.Client.ViewModels.CS
{
    class PickUpUpdateWindowViewModel : NotificationObject
    {
        private bool _isDisplayM;
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand ClickDateCommand { get; private set; }

        public bool IsDisplayM { get => _isDisplayM; set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); } }
        private string _orderPickupAuth;
        public string OrderPickupAuth { get => _orderPickupAuth; set { _orderPickupAuth = value; RaisePropertyChanged("OrderPickupAuth"); } }
        private string _isHiddenUpdateCommand;
        public string IsHiddenUpdateCommand { get => _isHiddenUpdateCommand; set { _isHiddenUpdateCommand = value; RaisePropertyChanged("IsHiddenUpdateCommand"); } }
        private long? _id;
        /// <summary>
        /// The only input from the opener: null means a new pick-up, and a value selects the row
        /// that Query loads.
        /// </summary>
        public long? Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }
        private DateTime? _pickupDate;
        public DateTime? PickupDate { get => _pickupDate; set { _pickupDate = value; RaisePropertyChanged("PickupDate"); } }
        private int? _clientId;
        public int? ClientId { get => _clientId; set { _clientId = value; RaisePropertyChanged("ClientId"); } }
        private string _clientName;
        public string ClientName { get => _clientName; set { _clientName = value; RaisePropertyChanged("ClientName"); } }
        private int? _pieces;
        public int? Pieces { get => _pieces; set { _pieces = value; RaisePropertyChanged("Pieces"); } }
        private decimal? _weight;
        public decimal? Weight { get => _weight; set { _weight = value; RaisePropertyChanged("Weight"); } }
        private decimal? _volume;
        public decimal? Volume { get => _volume; set { _volume = value; RaisePropertyChanged("Volume"); } }
        private string _province;
        public string Province { get => _province; set { _province = value; RaisePropertyChanged("Province"); } }
        private string _city;
        public string City { get => _city; set { _city = value; RaisePropertyChanged("City"); } }
        private string _address;
        public string Address { get => _address; set { _address = value; RaisePropertyChanged("Address"); } }
        private string _contact;
        public string Contact { get => _contact; set { _contact = value; RaisePropertyChanged("Contact"); } }
        private string _phone;
        public string Phone { get => _phone; set { _phone = value; RaisePropertyChanged("Phone"); } }
        private string _pickupName;
        public string PickupName { get => _pickupName; set { _pickupName = value; RaisePropertyChanged("PickupName"); } }
        private string _pickupPhone;
        public string PickupPhone { get => _pickupPhone; set { _pickupPhone = value; RaisePropertyChanged("PickupPhone"); } }
        private string _licensePlate;
        public string LicensePlate { get => _licensePlate; set { _licensePlate = value; RaisePropertyChanged("LicensePlate"); } }
        private string _createUser;
        public string CreateUser { get => _createUser; set { _createUser = value; RaisePropertyChanged("CreateUser"); } }
        private DateTime? _createDate;
        public DateTime? CreateDate { get => _createDate; set { _createDate = value; RaisePropertyChanged("CreateDate"); } }
        private string _modifyUser;
        public string ModifyUser { get => _modifyUser; set { _modifyUser = value; RaisePropertyChanged("ModifyUser"); } }
        private DateTime? _modifyDate;
        public DateTime? ModifyDate { get => _modifyDate; set { _modifyDate = value; RaisePropertyChanged("ModifyDate"); } }
        private int? _status;
        public int? Status { get => _status; set { _status = value; RaisePropertyChanged("Status"); } }
        private string _memo;
        public string Memo { get => _memo; set { _memo = value; RaisePropertyChanged("Memo"); } }
        /// <summary>
        /// Accepts an unsigned decimal of digits with an optional fractional part, such as 12 or
        /// 12.5; the minus sign of a negative value makes the match fail.
        /// </summary>
        Regex NUMREGEX = new Regex(@"^\d+(\.\d+)?$");
        public PickUpUpdateWindowViewModel()
        {
            IsDisplayM = Utils.UserPermition.HasPermition("W_OrderPickup");
            if (IsDisplayM)
            {
                OrderPickupAuth = "Visible";
            }
            else
            {
                OrderPickupAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(Update);
            ClientCommand = new DelegateCommand(Client);
            // Closing goes through DialogResult so the opener's ShowDialog returns false and no
            // reload follows.
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            ClickDateCommand = new DelegateCommand(ClickDate);
        }
        public void CloseWindown(Window win)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it, and that value
            // becomes what ShowDialog returns.
            win.DialogResult = false;
        }
        private void ClickDate()
        {
            // Fills the pick-up time with the current local time, seconds included.
            PickupDate = DateTime.Now;
        }
        public void Client()
        {
            try
            {
                Views.WIN.ClientSelectWindow window = new Views.WIN.ClientSelectWindow();
                if (window.ShowDialog() == true)
                {
                    // Only a confirmed client pick replaces ClientId and ClientName.
                    this.ClientId = window.ClientId;
                    this.ClientName = window.ClientName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Query()
        {
            try
            {
                // With no Id there is nothing to load, so a new pick-up starts with empty fields.
                if (!Id.HasValue)
                {
                    return;
                }
                // Id is a long, so formatting it into the WHERE clause yields a plain numeric
                // literal such as P.ID=42.
                string sql = string.Format(
                    @"SELECT P.ID,
                                               P.PICKUP_DATE,
                                               P.PIECES,
                                               P.WEIGHT,
                                               P.VOLUME,
                                               P.PROVINCE,
                                               P.CITY,
                                               P.ADDRESS,
                                               P.CONTACT,
                                               P.PHONE,
                                               P.PICKUP_NAME,
                                               P.PICKUP_PHONE,
                                               P.LICENSE_PLATE,
                                               P.STATUS,
                                               P.MEMO,
                                               P.CLIENT_ID,
                                               C.NAME AS CLIENT_NAME
                                          FROM T_PICKUP P
                                          LEFT JOIN T_CLIENT C ON C.ID = P.CLIENT_ID
                                          WHERE 1 = 1 AND P.ID={0} ",
                Id
                );
                // Each column is read by name from the returned row, so these keys must match the
                // names and aliases in the SELECT above. CLIENT_NAME comes from the LEFT JOIN and
                // is null when no client row matches.
                var row = Utils.DataRequest.QueryDictionary(sql);
                // Utils.Converter turns each database value into the nullable type of the matching
                // property.
                PickupDate = Utils.Converter.Convert<DateTime?>(row["PICKUP_DATE"]);
                ClientId = Utils.Converter.Convert<int?>(row["CLIENT_ID"]);
                ClientName = Utils.Converter.Convert<string>(row["CLIENT_NAME"]);
                Pieces = Utils.Converter.Convert<int?>(row["PIECES"]);
                Weight = Utils.Converter.Convert<decimal?>(row["WEIGHT"]);
                Volume = Utils.Converter.Convert<decimal?>(row["VOLUME"]);
                Province = Utils.Converter.Convert<string>(row["PROVINCE"]);
                City = Utils.Converter.Convert<string>(row["CITY"]);
                Address = Utils.Converter.Convert<string>(row["ADDRESS"]);
                Contact = Utils.Converter.Convert<string>(row["CONTACT"]);
                Phone = Utils.Converter.Convert<string>(row["PHONE"]);
                PickupName = Utils.Converter.Convert<string>(row["PICKUP_NAME"]);
                PickupPhone = Utils.Converter.Convert<string>(row["PICKUP_PHONE"]);
                LicensePlate = Utils.Converter.Convert<string>(row["LICENSE_PLATE"]);
                Status = Utils.Converter.Convert<int?>(row["STATUS"]);
                Memo = Utils.Converter.Convert<string>(row["MEMO"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Update(Window win)
        {
            try
            {
                // Checks run in a fixed order and stop at the first failure, each showing the
                // save-failed text followed by the reason. Client, pieces, contact, phone, city,
                // address and time are required, while weight and volume are checked only when
                // they have a value.
                if (!ClientId.HasValue)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.ClientName"));
                    return;
                }
                // Pieces must be set and its text must be digits only, so a negative count such as
                // -3 is rejected by RGX.
                if (!Pieces.HasValue || !RGX.IsMatch(Pieces.ToString()))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.PiecesOrFormatError"));
                    return;
                }
                if (Weight != null && Weight.HasValue && !NUMREGEX.IsMatch(Weight.ToString()))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.WeightFormatError"));
                    return;
                }
                if (Volume != null && Volume.HasValue && !NUMREGEX.IsMatch(Volume.ToString()))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.VolumeFormatError"));
                    return;
                }

                if (string.IsNullOrEmpty(Contact))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.ContactsUser"));
                    return;
                }
                if (string.IsNullOrEmpty(Phone))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.Phone"));
                    return;
                }
                if (string.IsNullOrEmpty(City))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.City"));
                    return;
                }
                if (string.IsNullOrEmpty(Address))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.Addr"));
                    return;
                }
                if (!PickupDate.HasValue)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + Utils.Language.Get("Lang.Alert.Required", "Lang.Time"));
                    return;
                }
                
                // Converts the 1970 epoch start, treated as UTC, to local time, so subtracting it
                // from the local PickupDate gives milliseconds since the epoch. A date one day
                // after basetime differs by 864,000,000,000 ticks, and dividing by 10,000 ticks
                // per millisecond gives 86,400,000.
                DateTime basetime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 00, 0, 00, 000));
                long t = (PickupDate.Value.Ticks - basetime.Ticks) / 10000;

                // The anonymous object's property names become the JSON keys, and PickUpDate
                // carries the millisecond count rather than a DateTime.
                var model = new
                {
                    Id = this.Id,
                    PickUpDate = t,
                    ClientId = this.ClientId,
                    Pieces = this.Pieces,
                    Weight = this.Weight,
                    Volume = this.Volume,
                    Province = this.Province,
                    City = this.City,
                    Address = this.Address,
                    Contact = this.Contact,
                    Phone = this.Phone,
                    PickupName = this.PickupName,
                    PickupPhone = this.PickupPhone,
                    LicensePlate = this.LicensePlate,
                    Status = this.Status,
                    Memo = this.Memo,
                };
                string jsonData = JsonConvert.SerializeObject(model);
                Utils.Result<int?> result = Utils.DataRequest.Post<int?>("/pickup/addOrUpdate", jsonData);
                // An Id above zero selects the update wording; otherwise the save wording is used.
                // In both cases a failed result keeps the dialog open and shows the server's
                // message.
                if (Id != null && Id > 0)
                {
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.UpdateSuccess"));
                        // A true DialogResult closes the dialog and makes the list page run its
                        // query again.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.UpdateFailed") + " " + result.Message);
                    }
                }
                else
                {
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.SaveSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + " " + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Static and shared by all instances, unlike the per-instance NUMREGEX; it allows only one
        /// or more ASCII digits.
        /// </summary>
        static Regex RGX = new Regex("^[0-9]+$");
    }
}
