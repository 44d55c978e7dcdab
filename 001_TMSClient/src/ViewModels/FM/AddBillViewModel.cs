/*
 * Backs a dialog that creates or edits one client bill. The constructor wires the commands and
 * clears the form. Setting Id to a new positive value runs query, which reads the bill row through
 * DataRequest.QueryDictionary and fills the bound properties. Client lets the user pick the client
 * in a ClientSelectWindow, filling ClientId and ClientName. Update checks that the client, both
 * dates and the bill type are set, serializes the form to JSON and posts it, then shows add or
 * update messages depending on whether Id is null or 0.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 添加账单VIEWMODEL
    /// </summary>
    class AddBillViewModel : NotificationObject
    {
        /// <summary>
        /// 添加菜单命令
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        /// <summary>
        /// 供货商搜索弹窗
        /// </summary>
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand CurrencyUnitCommand { get; private set; }
        private string _isShowC = "Collapsed";
        private bool isLoginFailed = true;

        private long? _id;
        /// <summary>
        /// 账单ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                // 调用方在窗口创建后才设置 Id: 设为新的正数 Id 时载入该记录
                bool load = value > 0 && value != _id;
                // _id is stored before query runs because query passes this.Id as the SQL
                // parameter; with the old value it would load the wrong row.
                _id = value;
                this.RaisePropertyChanged("Id");
                // A null, zero or negative value gives load = false, since a lifted comparison
                // with null is false in C#; so emptyData's Id = null never starts a query.
                if (load)
                {
                    query();
                }
            }
        }

        /// <summary>
        /// 供货商编号
        /// </summary>
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                this.RaisePropertyChanged("ClientId");
            }
        }

        /// <summary>
        /// 供货商名
        /// </summary>
        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                this.RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                this.RaisePropertyChanged("Amount");
            }
        }

        /// <summary>
        /// 账单编号
        /// </summary>
        private string _billNum;
        public string BillNum
        {
            get { return _billNum; }
            set
            {
                _billNum = value;
                this.RaisePropertyChanged("BillNum");
            }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        private int? _payWay;
        public int? PayWay
        {
            get { return _payWay; }
            set
            {
                _payWay = value;
                this.RaisePropertyChanged("PayWay");
            }
        }

        /// <summary>
        /// 支付状态
        /// </summary>
        private int? _paymentStatus;
        public int? PaymentStatus
        {
            get { return _paymentStatus; }
            set
            {
                _paymentStatus = value;
                this.RaisePropertyChanged("PaymentStatus");
            }
        }

        /// <summary>
        /// 账单备注
        /// </summary>
        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// 账单类型
        /// </summary>
        private int? _billType;
        public int? BillType
        {
            get { return _billType; }
            set
            {
                _billType = value;
                this.RaisePropertyChanged("PaymentStatus");
            }
        }

        public string IsShowC
        {
            get { return _isShowC; }
            set
            {
                _isShowC = value;
                this.RaisePropertyChanged("IsShowC");
            }
        }

        /// <summary>
        /// 货币单位
        /// </summary>
        private string _currencyUnit;
        public string CurrencyUnit
        {
            get { return _currencyUnit; }
            set
            {
                _currencyUnit = value;
                this.RaisePropertyChanged("CurrencyUnit");
            }
        }

        /// <summary>
        /// 账单开始日
        /// </summary>
        private DateTime? _billBeginDate;
        public DateTime? BillBeginDate
        {
            get { return _billBeginDate; }
            set
            {
                _billBeginDate = value;
                this.RaisePropertyChanged("BillBeginDate");
            }
        }

        /// <summary>
        /// 账单日
        /// </summary>
        private DateTime? _billDate;
        public DateTime? BillDate
        {
            get { return _billDate; }
            set
            {
                _billDate = value;
                this.RaisePropertyChanged("BillDate");
            }
        }

        public bool IsLoginFailed
        {
            get { return isLoginFailed; }
            set
            {
                // Notifies only on a real change: assigning the same value again raises nothing.
                if (this.isLoginFailed != value)
                {
                    this.isLoginFailed = value;
                    this.RaisePropertyChanged("IsLoginFailed");

                }
            }
        }

        /// <summary>
        /// 返回结果集
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();
        /// <summary>
        /// Holds the raw row returned by query, keyed by the upper-case column names of its SELECT;
        /// emptyData sets it to null.
        /// </summary>
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Id is not yet set while this runs, so the form starts cleared; setting Id later loads the
        /// bill.
        /// </summary>
        public AddBillViewModel()
        {
            // Because _id has no initializer it is null here, so IsShowC is always "Collapsed" and
            // the check below always falls through to emptyData.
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
            //取消命令
            CloseCommand = new DelegateCommand<Window>(CloseWindown);


            if (this.Id != null && this.Id > 0)
            {
                query();
            }
            else
            {
                //清空数据
                emptyData();
            }
        }

        /// <summary>
        /// 供货商搜索
        /// </summary>
        public void Client()
        {
            try
            {
                var client = new ClientSelectWindow();
                // ShowDialog returns bool?: only true copies the chosen client, while false or
                // null leaves the current client as it was. Any exception is shown as its message
                // instead of propagating.
                var rst = client.ShowDialog();
                if (rst == true)
                {
                    this.ClientId = client.ClientId;
                    this.ClientName = client.ClientName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// 修改帐单
        /// </summary>
        /// <param name="win"></param>
        /// 
        public void Update(Window win)
        {
            try
            {
                // The anonymous type's property names become the JSON keys the server receives;
                // PayWay, PaymentStatus and CurrencyUnit are not part of the payload.
                var param = new
                {
                    id = this.Id.Convert<long?>(),
                    clientId = this.ClientId.Convert<int?>(),
                    billNum = this.BillNum.Convert<string>(),
                    amount = this.Amount.Convert<decimal?>(),
                    billBeginDate = this.BillBeginDate.Convert<DateTime?>(),
                    billDate = this.BillDate.Convert<DateTime?>(),                   
                    type = this.BillType.Convert<int?>(),                    
                    memo = this.Memo.Convert<string>()
                };

                // Checks run in this order and stop at the first gap with nothing posted: client,
                // then both dates, then bill type. Each message is AddFailed, a colon, the field
                // label and IsRequired, in edit mode too.
                if (param.clientId == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed")+":"+ Language.Get("Lang.Client") + Language.Get("Lang.IsRequired"));
                    return;
                }


                if (param.billBeginDate == null || param.billDate == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Date") + Language.Get("Lang.IsRequired"));
                    return;
                }


                if (param.type == null)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.BillType") + Language.Get("Lang.IsRequired"));
                    return;
                }


                var postValue = JsonConvert.SerializeObject(param);

                // Add and edit post to the same endpoint with a 60000 ms timeout; the id tells the
                // server which bill to update. Which message is shown is decided afterwards, from Id.
                var rst = DataRequest.Post<int?>("/fm/clientBill", postValue, 60000, true);



                // Add mode is Id null or 0. Only a Status of exactly "success" counts; anything
                // else shows the generic failure text without the server's message.
                if (this.Id == null || this.Id == 0)
                {
                    
                    if (rst.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        win.Close();
                        isLoginFailed = false;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed"));
                    }
                }
                else
                {
                    if (rst.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        // In WPF, setting DialogResult on a window opened with ShowDialog closes
                        // it and makes ShowDialog return true to the caller.
                        win.DialogResult = true;
                        isLoginFailed = false;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void del(Window win)
        {
           
        }


        public void query()
        {
            try
            {
                // The ? placeholder is bound to this.Id. The LEFT JOIN keeps a bill whose client
                // row is missing, giving a null CLIENT_NAME. The subquery uses ROWNUM = 1 to take
                // the payment method of a single item row with no ordering, or null when the bill
                // has no items.
                string sql = @"
                        SELECT
	                                 T.ID,
                                    T.CLIENT_ID,
	                                C.NAME AS CLIENT_NAME,
	                                T.BILL_NUM,
	                                T.BILL_BEGIN_DATE,
	                                T.BILL_DATE,
	                                T.TYPE,
	                                T.BILL_AMOUNT,
                                    T.PAYMENT_STATUS,
	                                T.MEMO,
                                    (SELECT  PAYMENT_METHOD FROM T_CLIENT_BILL_ITEM WHERE BILL_ID = T.ID AND ROWNUM =1 ) AS PAYMENT_METHOD
                                FROM
	                                T_CLIENT_BILL T
                                    LEFT JOIN T_CLIENT C
                                    ON  C.ID =  T .CLIENT_ID

                                    WHERE 1=1
                                AND T.ID = ?
                                ";

                // The result is assigned to Data before any field is read from it.
                this.Data = DataRequest.QueryDictionary(sql, new object[] { this.Id });

                // If the query gives null, every bound field keeps its previous value.
                if (Data != null)
                {
                    object dataObj;

                    // ID is read with the indexer, so a row without it throws KeyNotFoundException
                    // and lands in the catch. Re-setting Id does not run query again: after Id =
                    // 42 loads, this assigns 42 once more, value != _id is false and load stays
                    // false.
                    this.Id = Data["ID"].Convert<int?>();
                    // Missing columns fall back to defaults: empty text for name and memo, zero
                    // for amount, client and payment method, "0" for the bill number, and no
                    // dates or bill type.
                    this.ClientName = Data.TryGetValue("CLIENT_NAME", out dataObj) ? Data["CLIENT_NAME"].Convert<string>() : "";
                    this.Amount = Data.TryGetValue("BILL_AMOUNT", out dataObj) ? Data["BILL_AMOUNT"].Convert<decimal?>() : 0;
                    // TryGetValue only tests that the key exists; the value is then read again
                    // through the indexer, and dataObj is not used.
                    this.ClientId = Data.TryGetValue("CLIENT_ID", out dataObj) ? Data["CLIENT_ID"].Convert<int>() : 0;
                    this.BillNum = Data.TryGetValue("BILL_NUM", out dataObj) ? Data["BILL_NUM"].Convert<string>() : "0";
                    this.PayWay = Data.TryGetValue("PAYMENT_METHOD", out dataObj) ? Data["PAYMENT_METHOD"].Convert<int?>() : 0;
                    this.Memo = Data.TryGetValue("MEMO", out dataObj) ? Data["MEMO"].Convert<string>() : "";
                    this.BillBeginDate = Data.TryGetValue("BILL_BEGIN_DATE", out dataObj) ? Data["BILL_BEGIN_DATE"].Convert<DateTime?>() : null;
                    this.BillDate = Data.TryGetValue("BILL_DATE", out dataObj) ? Data["BILL_DATE"].Convert<DateTime?>() : null;
                    this.BillType = Data.TryGetValue("TYPE", out dataObj) ? Data["TYPE"].Convert<int?>() : null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 空
        /// </summary>
        public void emptyData()
        {
            //列表数据
            this.Data = null;
            // Id = null passes through the setter without loading. BillBeginDate, BillDate,
            // BillType, PaymentStatus and CurrencyUnit are not cleared here.
            this.Id = null;
            //供货商名称
            this.ClientName = null;
            //价格
            this.Amount = null;
            //供货商ID
            this.ClientId = null;
            //单号
            this.BillNum = null;
            //支付方式
            this.PayWay = null;
            //备注
            this.Memo = null;
        }

    }
}
