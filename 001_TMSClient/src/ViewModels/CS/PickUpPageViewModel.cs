/*
 * Drives the pick-up list page. The filter properties feed Query, which builds SQL text over
 * T_PICKUP joined to T_CLIENT and runs it on a BackgroundWorker; the resulting DataTable and the
 * selected Row are what the other commands act on. Add and Update open the pick-up edit dialog
 * with either no id or the selected row's id, and run Query again when the dialog returns true.
 * Delete collects the ids of rows marked IsSelected, posts them for batch deletion and then
 * re-queries. The constructor reads the W_OrderPickup permission and loads the list once.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace TMS.Client.ViewModels.CS
{
    public class PickUpPageViewModel : NotificationObject
    {
        private bool _isDisplayM;
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand MouseDoubleClickModifyCommand { get; private set; }

        /// <summary>
        /// IsDisplayM and OrderPickupAuth hold the same permission result in two forms: a bool, and
        /// a visibility name ("Visible" or "Collapsed") that a binding can convert.
        /// </summary>
        public bool IsDisplayM { get => _isDisplayM; set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); } }
        private string _orderPickupAuth;
        public string OrderPickupAuth { get => _orderPickupAuth; set { _orderPickupAuth = value; RaisePropertyChanged("OrderPickupAuth"); } }
        private bool _isLoading = false;
        /// <summary>
        /// True while the background query runs; it is set inside DoWork and cleared in
        /// RunWorkerCompleted.
        /// </summary>
        public bool IsLoading { get => _isLoading; set { _isLoading = value; this.RaisePropertyChanged("IsLoading"); } }
        private int? _clientId;
        /// <summary>
        /// Client() sets this, but Query filters by the ClientName text, not by ClientId.
        /// </summary>
        public int? ClientId { get => _clientId; set { _clientId = value; RaisePropertyChanged("ClientId"); } }
        private string _clientName;
        public string ClientName { get => _clientName; set { _clientName = value; RaisePropertyChanged("ClientName"); } }
        private string _city;
        public string City { get => _city; set { _city = value; RaisePropertyChanged("City"); } }
        private string _contactsUser;
        public string ContactsUser { get => _contactsUser; set { _contactsUser = value; RaisePropertyChanged("ContactsUser"); } }
        private string _contactPhone;
        public string ContactPhone { get => _contactPhone; set { _contactPhone = value; RaisePropertyChanged("ContactPhone"); } }
        private string _pickUpPerson;
        public string PickUpPerson { get => _pickUpPerson; set { _pickUpPerson = value; RaisePropertyChanged("PickUpPerson"); } }
        private string _phoneOfPickUpPerson;
        public string PhoneOfPickUpPerson { get => _phoneOfPickUpPerson; set { _phoneOfPickUpPerson = value; RaisePropertyChanged("PhoneOfPickUpPerson"); } }
        private string _plateNumber;
        public string PlateNumber { get => _plateNumber; set { _plateNumber = value; RaisePropertyChanged("PlateNumber"); } }
        private int? _status;
        public int? Status { get => _status; set { _status = value; RaisePropertyChanged("Status"); } }
        private DateTime? _pickUpBeginDate;
        public DateTime? PickUpBeginDate { get => _pickUpBeginDate; set { _pickUpBeginDate = value; RaisePropertyChanged("PickUpBeginDate"); } }
        private DateTime? _pickUpEndDate;
        public DateTime? PickUpEndDate { get => _pickUpEndDate; set { _pickUpEndDate = value; RaisePropertyChanged("PickUpEndDate"); } }
        private DataTable _dataTable;
        public DataTable DataTable { get => _dataTable; set { _dataTable = value; this.RaisePropertyChanged("DataTable"); } }
        private DataRowView _row;
        /// <summary>
        /// The grid's current row; Update reads its ID column and shows a prompt when it is null.
        /// </summary>
        public DataRowView Row { get => _row; set { _row = value; this.RaisePropertyChanged("Row"); } }
        public PickUpPageViewModel()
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
            AddCommand = new DelegateCommand(Add);
            UpdateCommand = new DelegateCommand(Update);
            DeleteCommand = new DelegateCommand(Delete);
            ClientCommand = new DelegateCommand(Client);
            // Double-clicking a row runs the same Update path as the edit command.
            MouseDoubleClickModifyCommand = new DelegateCommand(Update);
            // Loading here means the page opens with the default status filter of 1 and 2 and no
            // other conditions.
            Query();
        }
        public void Client()
        {
            try
            {
                Views.WIN.ClientSelectWindow window = new Views.WIN.ClientSelectWindow();
                // ClientId and ClientName change only when the dialog returns true; cancelling
                // keeps the previous selection.
                if (window.ShowDialog() == true)
                {
                    this.ClientId = window.ClientId;
                    this.ClientName = window.ClientName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted LIKE pattern, e.g. ab'c
        /// becomes ab''c. A null value would throw, so callers pass only values that passed
        /// IsNullOrEmpty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value.Replace("'", "''");
        }
        private void Query()
        {
            try
            {
                // Each filter adds one AND clause. Text filters become case-insensitive substring
                // matches by wrapping the value in % and applying upper() to both sides; for
                // example, City "sh" adds upper(P.CITY) like upper('%sh%').
                string condition = "";
                if (!string.IsNullOrEmpty(ClientName))
                {
                    condition += string.Format("AND upper(C.NAME) like upper('%{0}%')", EscapeSql(ClientName));
                }
                if (!string.IsNullOrEmpty(City))
                {
                    condition += string.Format("AND upper(P.CITY) like upper('%{0}%')", EscapeSql(City));
                }
                if (!string.IsNullOrEmpty(ContactsUser))
                {
                    condition += string.Format("AND upper(P.CONTACT) like upper('%{0}%')", EscapeSql(ContactsUser));
                }
                if (!string.IsNullOrEmpty(ContactPhone))
                {
                    condition += string.Format("AND upper(P.PHONE) like upper('%{0}%')", EscapeSql(ContactPhone));
                }
                if (!string.IsNullOrEmpty(PickUpPerson))
                {
                    condition += string.Format("AND upper(P.PICKUP_NAME) like upper('%{0}%')", EscapeSql(PickUpPerson));
                }
                if (!string.IsNullOrEmpty(PhoneOfPickUpPerson))
                {
                    condition += string.Format("AND upper(P.PICKUP_PHONE) like upper('%{0}%')", EscapeSql(PhoneOfPickUpPerson));
                }
                if (!string.IsNullOrEmpty(PlateNumber))
                {
                    condition += string.Format("AND upper(P.LICENSE_PLATE) like upper('%{0}%')", EscapeSql(PlateNumber));
                }
                if (this.PickUpBeginDate != null)
                {
                    // The begin date is formatted with the invariant culture to fit the to_date
                    // mask, so the bound is inclusive from that exact time.
                    condition += string.Format("AND P.PICKUP_DATE >= to_date('{0}','YYYY-MM-DD HH24:MI:SS') ", this.PickUpBeginDate.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                }
                if (this.PickUpEndDate != null)
                {
                    // The end date round-trips through the current culture's string form and then
                    // moves one day forward to become an exclusive bound. An end date at midnight
                    // of day D yields PICKUP_DATE < D+1 00:00:00, which covers all of day D.
                    string dt = this.PickUpEndDate.ToString();
                    var aDate = DateTime.Parse(dt);
                    string a = aDate.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    condition += string.Format("AND P.PICKUP_DATE < to_date('{0}','YYYY-MM-DD HH24:MI:SS') ", a);
                }
                // A chosen status filters to that single value; with none chosen, the list shows
                // only statuses 1 and 2.
                if (Status.HasValue)
                {
                    condition += string.Format("AND P.STATUS IN ({0}) ", Status);
                }
                else
                {
                    condition += string.Format("AND P.STATUS IN (1,2) ");
                }
                // The sort is appended to the condition text, so it lands after every WHERE clause
                // in the final SQL.
                condition += string.Format(" ORDER BY P.ID DESC");
                // PICKUP_DATE and CREATE_DATE come back as text formatted to the minute, while
                // MODIFY_DATE is returned unformatted.
                string sql = string.Format(
                    @"SELECT P.ID,
                                               TO_CHAR(P.PICKUP_DATE,'yyyy-MM-dd hh24:mi') AS PICKUP_DATE,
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
                                               P.CREATE_USER,
                                                TO_CHAR(P.CREATE_DATE,'yyyy-MM-dd hh24:mi') AS CREATE_DATE,
                                               P.MODIFY_USER,
                                               P.MODIFY_DATE,
                                               P.STATUS,
                                               P.MEMO,
                                               P.CLIENT_ID,
                                               C.NAME AS CLIENT_NAME
                                          FROM T_PICKUP P
                                          LEFT JOIN T_CLIENT C ON C.ID = P.CLIENT_ID
                                          WHERE 1 = 1  {0} ",
                condition
                );
                if (!string.IsNullOrEmpty(sql))
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler((object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            // The query runs off the UI thread, and the table reaches the
                            // completion handler through e.Result.
                            DataTable dataTable = Utils.DataRequest.Query(sql, Utils.DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dataTable;
                        }
                        catch (Exception ex)
                        {
                            // When the query throws, e.Result is left null, so the completed
                            // handler sets DataTable to null.
                            MessageBox.Show(ex.Message);
                        }
                    });
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
                    {
                        this.DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    });
                    // Clearing the current table empties the grid at once while the new query is
                    // in flight.
                    this.DataTable?.Clear();
                    worker.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Update()
        {
            long? id = null;
            if (Row != null)
            {
                // The ID cell is converted to int? and widened into the long? id that the dialog's
                // view model takes.
                id = Utils.Converter.Convert<int?>(Row["ID"]);
                Views.CS.PickUpUpdateWindow window = new Views.CS.PickUpUpdateWindow();
                (window.DataContext as PickUpUpdateWindowViewModel).Id = id;
                if (window.ShowDialog() == true)
                {
                    // Only a dialog result of true triggers a reload; closing or cancelling leaves
                    // the list as it is.
                    Query();
                }
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        private void Add()
        {
            try
            {
                Views.CS.PickUpUpdateWindow window = new Views.CS.PickUpUpdateWindow();
                (window.DataContext as PickUpUpdateWindowViewModel).Id = null;
                if (window.ShowDialog() == true)
                {
                    Query();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void Delete()
        {
            try
            {
                // Boolean.Parse needs every row's IsSelected cell to read as True or False. A null
                // cell, another value, or a DataTable that has not loaded yet throws, and the
                // catch below shows the message.
                List<string> ids = this.DataTable.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (ids.Count > 0)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Utils.Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        // The ids are parsed to long so the JSON body is a numeric array such as
                        // [12,15] rather than strings.
                        List<long> idss = new List<long>();
                        foreach (string id in ids)
                        {
                            idss.Add(long.Parse(id.ToString()));
                        }
                        string jsonData = JsonConvert.SerializeObject(idss);
                        Utils.Result<int?> result = Utils.DataRequest.Post<int?>("/pickup/batchDel", jsonData);
                        if (result.Status == "success")
                        {
                            MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));
                            // Re-querying after a success removes the deleted rows from the grid;
                            // on failure, the server's message is appended to the localized text.
                            this.Query();
                        }
                        else
                        {
                            MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + result.Message);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
