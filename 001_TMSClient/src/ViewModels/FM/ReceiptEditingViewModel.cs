/*
 * Backs the receipt editor dialog: bindable properties mirror one receipt row, and commands pick a
 * client, stamp the date, preview an image, save or close. Setting Id to a new positive value runs
 * query(), which reads the receipt, its client name and the client's balance from the database and
 * copies each column into the properties. A null Id leaves the form empty for a new receipt.
 * Client() opens the client picker and refreshes Balance and ManagerName for the chosen client.
 * Update(Window) checks the required fields, posts the properties as JSON to one endpoint for both
 * new and existing receipts, and sets the window's DialogResult to true on success so the caller
 * knows to refresh.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// Every setter raises PropertyChanged, so when query() and emptyData assign properties from
    /// code, the bound controls refresh as well.
    /// </summary>
    class ReceiptEditingViewModel : NotificationObject
    {
        private long? _id;
        private int? _clientId;
        private string _clientName;
        private decimal? _amount;
        private decimal? _balance;
        private decimal? _originalAmount;
        private string _currency;
        private string _invoiceNum;
        private string _docNum;
        private string _refNum;
        private string _account;
        private string _description;
        private string _createUser;
        private DateTime? _createDate;
        private string _modifyUser;
        private DateTime? _modifyDate;
        private int? _status;
        private string _memo;
        private long? _imageId;
        private string _managerName;
        private int? _payWay;
        /// <summary>
        /// Raw column-to-value map of the last row loaded by query(); emptyData sets it to null,
        /// and each load replaces it.
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();
        /// <summary>
        /// Visibility text for part of the form, set by the constructor from Id; since Id is null
        /// during construction, it ends up "Collapsed".
        /// </summary>
        private String _isShowC = "Collapsed";
        /// <summary>
        /// Preview of the image picked in UploadIamge; only UploadIamge sets it, and Update does
        /// not send it.
        /// </summary>
        private BitmapImage _imageSource;
        private decimal? _accountBalance;
        /// <summary>
        /// Takes the dialog window as its parameter so a successful save can set that window's
        /// DialogResult.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        /// <summary>
        /// Closes without setting DialogResult, so the caller's ShowDialog does not return true and
        /// no list refresh follows.
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand DateClickCommand { get; private set; }
        public DelegateCommand UploadIamgeCommand { get; private set; }
        public long? Id
        {
            get { return _id; }
            set
            {
                // 调用方在窗口创建后才设置 Id: 设为新的正数 Id 时载入该记录
                bool load = value > 0 && value != _id;
                _id = value;
                this.RaisePropertyChanged("Id");
                // load is computed before _id changes, so it compares against the old Id. When
                // query() writes back the same Id, load is false and no second query runs. Null
                // and 0 never trigger a load.
                if (load)
                {
                    query();
                }
            }
        }
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }
        public String ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged("ClientName");
            }
        }
        /// <summary>
        /// Client's net balance: the sum of status-1 receipts minus the sum of status-1 payments,
        /// filled by Client() and query().
        /// </summary>
        public decimal? Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                this.RaisePropertyChanged("Balance");
            }
        }
        public decimal? Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                this.RaisePropertyChanged("Amount");
            }
        }

        public decimal? OriginalAmount
        {
            get { return _originalAmount; }
            set
            {
                _originalAmount = value;
                this.RaisePropertyChanged("OriginalAmount");
            }
        }
        public String Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        public String InvoiceNum
        {
            get { return _invoiceNum; }
            set
            {
                _invoiceNum = value;
                this.RaisePropertyChanged("InvoiceNum");
            }
        }
        public String DocNum
        {
            get { return _docNum; }
            set
            {
                _docNum = value;
                this.RaisePropertyChanged("DocNum");
            }
        }

        public String RefNum
        {
            get { return _refNum; }
            set
            {
                _refNum = value;
                this.RaisePropertyChanged("RefNum");
            }
        }

        public String Account
        {
            get { return _account; }
            set
            {
                _account = value;
                this.RaisePropertyChanged("Account");
            }
        }

        public String Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        public String CreateUser
        {
            get { return _createUser; }
            set
            {
                _createUser = value;
                this.RaisePropertyChanged("CreateUser");
            }
        }

        public DateTime? CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                this.RaisePropertyChanged("CreateDate");
            }
        }


        public String ModifyUser
        {
            get { return _modifyUser; }
            set
            {
                _modifyUser = value;
                this.RaisePropertyChanged("ModifyUser");
            }
        }

        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                this.RaisePropertyChanged("ModifyDate");
            }
        }

        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        public String Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// Sent by Update as imageId; no method here assigns it.
        /// </summary>
        public long? ImageId
        {
            get
            {
                return _imageId;
            }
            set
            {
                _imageId = value;
                this.RaisePropertyChanged("ImageId");
            }
        }
        public BitmapImage ImageSource
        {
            get { return _imageSource; }
            set
            {
                _imageSource = value;
                this.RaisePropertyChanged("ImageSource");
            }
        }

        public String ManagerName
        {
            get { return _managerName; }
            set
            {
                _managerName = value;
                this.RaisePropertyChanged("ManagerName");
            }
        }

        public int? PayWay
        {
            get { return _payWay; }
            set
            {
                _payWay = value;
                this.RaisePropertyChanged("PayWay");
            }
        }

        public decimal? AccountBalance
        {
            get { return _accountBalance; }
            set
            {
                _accountBalance = value;
                this.RaisePropertyChanged("AccountBalance");
            }
        }

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        public String IsShowC
        {
            get { return _isShowC; }
            set
            {
                _isShowC = value;
                this.RaisePropertyChanged("IsShowC");
            }
        }
        /// <summary>
        /// Wires each command to its handler, then prepares the form; callers set Id only after
        /// construction, so Id is null at this point.
        /// </summary>
        public ReceiptEditingViewModel()
        {

            if (this.Id != null)
            {
                IsShowC = "Visibility";
            }
            else
            {
                IsShowC = "Collapsed";

            }
            UpdateCommand = new DelegateCommand<Window>(Update);
            ClientCommand = new DelegateCommand(Client);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            DateClickCommand = new DelegateCommand(UpdateDate);
            UploadIamgeCommand = new DelegateCommand(UploadIamge);
            // With Id null this takes the else branch: emptyData clears every field and CreateDate
            // starts at the current time. An existing receipt is loaded later, through the Id
            // setter.
            if (this.Id != null && this.Id > 0)
            {
                query();
            }
            else
            {
                emptyData();
                // Set after emptyData, because emptyData nulls CreateDate.
                this.CreateDate = DateTime.Now;
            }
        }
        /// <summary>
        /// Does anything only when the picker returns true; cancelling leaves client, balance and
        /// manager name unchanged.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow win = new ClientSelectWindow();
            if (win.ShowDialog() == true)
            {
                this.ClientId = win.ClientId;
                this.ClientName = win.ClientName;
                // Builds the client filter. A null ClientId gives "C.ID=null", which matches no
                // row in SQL, because a comparison with null is never true.
                string sql = "";
                if (this.ClientId == null)
                {
                    sql += $"AND C.ID=null";
                }
                else
                {
                    sql += $"AND C.ID={this.ClientId}";
                }
                // Receipt and payment totals per client come from grouped subqueries over status-1
                // rows, joined with LEFT JOIN and wrapped in NVL, so a side with no rows counts as
                // 0. For example, receipts of 500 and 200 with one payment of 300 give a BALANCE
                // of 400; with no payments at all they give 700.
                string sq = $@"
                                                SELECT C.ID AS CLIENTID,
                                                        C.MANAGER_NAME AS MANAGER_NAME,
                                                        NVL(TR.RECEIPT_AMOUNT, 0) - NVL(TP.PAYMENT_AMOUNT, 0) BALANCE

                                                    FROM T_CLIENT C
                                                    LEFT JOIN (SELECT R.CLIENT_ID, SUM(AMOUNT) RECEIPT_AMOUNT
                                                                FROM T_RECEIPT R
                                                                WHERE R.STATUS = 1
                                                                GROUP BY R.CLIENT_ID) TR
                                                    ON TR.CLIENT_ID = C.ID
                                                    LEFT JOIN (SELECT P.CLIENT_ID, SUM(AMOUNT) PAYMENT_AMOUNT
                                                                FROM T_CLIENT_PAYMENT P
                                                                WHERE P.STATUS = 1
                                                                GROUP BY P.CLIENT_ID) TP
                                                    ON TP.CLIENT_ID = C.ID
                                                    WHERE 1=1
                                                    {sql}
                                                    ";
                Dictionary<string, object> data = DataRequest.QueryDictionary(sq);
                // Balance and ManagerName change only when a row map comes back; otherwise they
                // keep their previous values.
                if (data != null)
                {
                    this.Balance = Converter.Convert<decimal?>(data["BALANCE"]);
                    this.ManagerName = Converter.Convert<String>(data["MANAGER_NAME"]);
                }
            }
        }
        public void CloseWindown(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Builds the request from the current properties, validates it, posts it and reports the
        /// outcome. Any exception is shown in a message box and leaves the window open.
        /// </summary>
        public void Update(Window win)
        {
            try
            {
                // Anonymous object whose property names become the JSON keys sent to the server;
                // Status and the create and modify fields are not included.
                var map = new
                {
                    id = Converter.Convert<long?>(this.Id),
                    clientId = Converter.Convert<int?>(this.ClientId),
                    amount = Converter.Convert<decimal?>(this.Amount),
                    originalAmount = Converter.Convert<decimal?>(this.OriginalAmount),
                    currency = Converter.Convert<string>(this.Currency),
                    invoiceNum = Converter.Convert<string>(this.InvoiceNum),
                    docNum = Converter.Convert<string>(this.DocNum),
                    refNum = Converter.Convert<string>(this.RefNum),
                    account = Converter.Convert<string>(this.Account),
                    description = Converter.Convert<string>(this.Description),
                    memo = Converter.Convert<string>(this.Memo),
                    imageId = Converter.Convert<long?>(this.ImageId),
                    managername = Converter.Convert<string>(this.ManagerName),
                    payWay = Converter.Convert<int?>(this.PayWay)
                };
                // Required fields are checked in the order client, amount, pay method. The first
                // missing one shows a message naming it and stops before anything is posted.
                if (map.clientId == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.Client")));
                    return;
                }
                if (map.amount == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.Amount")));
                    return;
                }
                if (map.payWay == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.PayMethod")));
                    return;
                }
                // The same endpoint serves new and existing receipts; the JSON carries id, which
                // is null for a new receipt.
                String json = JsonConvert.SerializeObject(map);
                var result = DataRequest.Post<int?>("/fm/receipt", json);
                // Only the message wording depends on whether Id is null or 0. Success sets
                // DialogResult to true, which closes the dialog and makes the caller's ShowDialog
                // return true. Failure keeps the window open and shows the server's message.
                if (this.Id == null || this.Id == 0)
                {
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                    }
                }
                else
                {
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed") + " " + result.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// Resets the form to a blank receipt. Setting Id to null goes through the setter but loads
        /// nothing, since a load needs a positive value. ImageId, ImageSource and AccountBalance
        /// are not reset here.
        /// </summary>
        public void emptyData()
        {
            this.Data = null;
            this.Id = null;
            this.ClientName = null;
            this.Amount = null;
            this.ClientId = null;
            this.Balance = null;
            this.OriginalAmount = null;
            this.Currency = null;
            this.InvoiceNum = null;
            this.DocNum = null;
            this.RefNum = null;
            this.Account = null;
            this.Description = null;
            this.CreateUser = null;
            this.CreateDate = null;
            this.ModifyUser = null;
            this.ModifyDate = null;
            this.Status = null;
            this.Memo = null;
            this.ManagerName = null;
            this.PayWay = null;
        }
        /// <summary>
        /// Loads the receipt whose ID equals Id, passing Id as a bound parameter, and copies each
        /// column into its property. An exception stops the copy partway and is shown in a message
        /// box.
        /// </summary>
        public void query()
        {
            try
            {
                // Besides the receipt columns, the client's net BALANCE is computed with the same
                // status-1 receipt and payment subqueries as in Client(). It therefore covers all
                // of the client's receipts, not just this one.
                string sql = @"
                        SELECT
	                                T.ID,
                                    T.CLIENT_ID,
	                                C.NAME AS CLIENT_NAME,
	                                T.AMOUNT,
	                                T.ORIGINAL_AMOUNT,
	                                T.CURRENCY,
                                    T.INVOICE_NUM,
	                                T.DOC_NUM,
	                                T.REF_NUM,
	                                T.ACCOUNT,
	                                T.DESCRIPTION,
	                                T.CREATE_USER,
                                    T.CREATE_DATE,
	                                T.MODIFY_USER,
	                                T.MODIFY_DATE,
	                                T.MEMO,
                                    T.STATUS,
                                    T.PAY_WAY,
                                    T.MANAGER_NAME,
	                                T.IMAGE_ID,
                                    NVL(TR.RECEIPT_AMOUNT, 0) - NVL(TP.PAYMENT_AMOUNT, 0) BALANCE
                                FROM
	                                T_RECEIPT T
                                    LEFT JOIN T_CLIENT C
                                    ON  C.ID =  T .CLIENT_ID
                                 LEFT JOIN (SELECT R.CLIENT_ID, SUM(AMOUNT) RECEIPT_AMOUNT
                                                                FROM T_RECEIPT R
                                                                WHERE R.STATUS = 1
                                                                GROUP BY R.CLIENT_ID) TR
                                                    ON TR.CLIENT_ID = C.ID
                                LEFT JOIN (SELECT P.CLIENT_ID, SUM(AMOUNT) PAYMENT_AMOUNT
                                            FROM T_CLIENT_PAYMENT P
                                            WHERE P.STATUS = 1
                                            GROUP BY P.CLIENT_ID) TP
                                ON TP.CLIENT_ID = C.ID
                                    WHERE 1=1
                                AND T.ID = ?
                                ";
                this.Data = DataRequest.QueryDictionary(sql, new object[] { this.Id });
                // A null map leaves every property unchanged.
                if (this.Data != null)
                {
                    object str = null;
                    // ID is read through an int conversion and widened to long. Writing it back
                    // through the setter does not reload, because it equals the Id just queried.
                    this.Id = Converter.Convert<int?>(Data["ID"]) == null ? (long?)null : (long?)Converter.Convert<int>(Data["ID"]);
                    // Each column is checked with TryGetValue first; a missing key falls back to
                    // "" for text, "0" for numbers and null for dates and status before
                    // conversion. Amount, ClientId, Balance and OriginalAmount are converted to
                    // non-nullable types, so after a load they are never null.
                    this.ClientName = Converter.Convert<string>(!this.Data.TryGetValue("CLIENT_NAME", out str) ? "" : Data["CLIENT_NAME"]);
                    this.Amount = Converter.Convert<decimal>(!this.Data.TryGetValue("AMOUNT", out str) ? "0" : Data["AMOUNT"]);
                    this.ClientId = Converter.Convert<int>(!this.Data.TryGetValue("CLIENT_ID", out str) ? "0" : Data["CLIENT_ID"]);
                    this.Balance = Converter.Convert<decimal>(!this.Data.TryGetValue("BALANCE", out str) ? "0" : Data["BALANCE"]);
                    this.OriginalAmount = Converter.Convert<decimal>(!this.Data.TryGetValue("ORIGINAL_AMOUNT", out str) ? "0" : Data["ORIGINAL_AMOUNT"]);
                    this.Currency = Converter.Convert<string>(!this.Data.TryGetValue("CURRENCY", out str) ? "" : Data["CURRENCY"]);
                    this.InvoiceNum = Converter.Convert<string>(!this.Data.TryGetValue("INVOICE_NUM", out str) ? "" : Data["INVOICE_NUM"]);
                    this.DocNum = Converter.Convert<string>(!this.Data.TryGetValue("DOC_NUM", out str) ? "" : Data["DOC_NUM"]);
                    this.RefNum = Converter.Convert<string>(!this.Data.TryGetValue("REF_NUM", out str) ? "" : Data["REF_NUM"]);
                    this.Account = Converter.Convert<string>(!this.Data.TryGetValue("ACCOUNT", out str) ? "" : Data["ACCOUNT"]);
                    this.Description = Converter.Convert<string>(!this.Data.TryGetValue("DESCRIPTION", out str) ? "" : Data["DESCRIPTION"]);
                    this.CreateUser = Converter.Convert<string>(!this.Data.TryGetValue("CREATE_USER", out str) ? "" : Data["CREATE_USER"]);
                    this.CreateDate = Converter.Convert<DateTime?>(!this.Data.TryGetValue("CREATE_DATE", out str) ? null : Data["CREATE_DATE"]);
                    this.ModifyUser = Converter.Convert<string>(!this.Data.TryGetValue("MODIFY_USER", out str) ? "" : Data["MODIFY_USER"]);
                    this.ModifyDate = Converter.Convert<DateTime?>(!this.Data.TryGetValue("MODIFY_DATE", out str) ? null : Data["MODIFY_DATE"]);
                    this.Status = Converter.Convert<int?>(!this.Data.TryGetValue("STATUS", out str) ? null : Data["STATUS"]);
                    this.Memo = Converter.Convert<string>(!this.Data.TryGetValue("MEMO", out str) ? "" : Data["MEMO"]);
                    this.ManagerName = Converter.Convert<string>(!this.Data.TryGetValue("MANAGER_NAME", out str) ? "" : Data["MANAGER_NAME"]);
                    this.PayWay = Converter.Convert<int>(!this.Data.TryGetValue("PAY_WAY", out str) ? "" : Data["PAY_WAY"]);
                }

            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Handler for DateClickCommand; stamps CreateDate with the current time, although Update
        /// does not send CreateDate.
        /// </summary>
        public void UpdateDate()
        {
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Loads the picked file into ImageSource for display, reading it from a URI built from the
        /// file's full path; ImageId is not changed.
        /// </summary>
        public void UploadIamge()
        {
            Microsoft.Win32.OpenFileDialog opFile = new Microsoft.Win32.OpenFileDialog();
            // Filter entries come in label|pattern pairs, one pair per image type, and the dialog
            // lists the types in this order.
            opFile.Filter = "jpg图片|*.jpg|png图片|*.png|jpeg图片|*.jpeg|bmp图片|*.bmp";
            if (opFile.ShowDialog() == true)
            {
                string fileName = opFile.FileName;
                ImageSource = new BitmapImage(new Uri(fileName));

            }
        }
    }
}
