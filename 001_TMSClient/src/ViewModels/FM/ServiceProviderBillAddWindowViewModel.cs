/*
 * Creates or edits a service provider bill together with its item lines. init, run through
 * QueryCommand, loads the item rows joined to their bill header into ItemData and copies the
 * header fields from the first row into the bound properties. It turns on read-only mode when Id
 * was set beforehand. The user then edits ItemData directly, adding and removing lines through
 * AddLine and DeleteLine. Update validates the header, works out per-line weight and amount
 * differences and the totals from the grid, and posts everything as one JSON object, closing the
 * dialog with a true result on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;


namespace TMS.Client.ViewModels.FM
{
    class ServiceProviderBillAddWindowViewModel : NotificationObject
    {
        private long? _id;
        private string _currency;
        private decimal? _exchangeRate;
        private DateTime? _createDate;
        private string _memo;
        private string _billNum;
        private decimal? _amount;
        private int? _orderCount;
        private decimal? _originalAmount;
        private int? _serviceProviderId; // 供应商ID
        private int? _paymentStatus; // 状态ID
        /// <summary>
        /// Item rows for the bill, one per line in the grid. Because of the join in init, every row
        /// also repeats the bill header columns.
        /// </summary>
        private DataTable _itemData;
        private DataRowView _row;
        private bool _isReadonly;

        /// <summary>
        /// 查询按钮
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }

        /// <summary>
        /// 修改按钮
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// 添加按钮
        /// </summary>
        public DelegateCommand AddLineCommand { get; private set; }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        public DelegateCommand DateClickCommand { get; private set; }


        /// <summary>
        /// id
        /// </summary>
        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public int? ServiceProviderId
        {
            get
            {
                return _serviceProviderId;
            }
            set
            {
                _serviceProviderId = value;
                this.RaisePropertyChanged("ServiceProviderId");
            }
        }

        /// <summary>
        /// 状态ID
        /// </summary>
        public int? PaymentStatus
        {
            get
            {
                return _paymentStatus;
            }
            set
            {
                _paymentStatus = value;
                this.RaisePropertyChanged("PaymentStatus");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNum
        {
            get
            {
                return _billNum;
            }
            set
            {
                _billNum = value;
                this.RaisePropertyChanged("BillNum");
            }
        }

        /// <summary>
        /// 币别
        /// </summary>
        public string Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
                this.RaisePropertyChanged("Currency");
            }
        }

        /// <summary>
        /// 汇率
        /// </summary>
        public decimal? ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }
            set
            {
                _exchangeRate = value;
                this.RaisePropertyChanged("ExchangeRate");
            }
        }

        /// <summary>
        /// 总价
        /// </summary>
        public decimal? Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                this.RaisePropertyChanged("Amount");
            }
        }

        /// <summary>
        /// 运单数
        /// </summary>
        public int? OrderCount
        {
            get
            {
                return _orderCount;
            }
            set
            {
                _orderCount = value;
                this.RaisePropertyChanged("OrderCount");
            }
        }

        /// <summary>
        ///  默认费用（RMB）
        /// </summary>
        public decimal? OriginalAmount
        {
            get
            {
                return _originalAmount;
            }
            set
            {
                _originalAmount = value;
                this.RaisePropertyChanged("OriginalAmount");
            }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                this.RaisePropertyChanged("CreateDate");
            }
        }

        public DataTable ItemData
        {
            get
            {
                return _itemData;
            }
            set
            {
                _itemData = value;
                this.RaisePropertyChanged("ItemData");
            }
        }

        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
                // Changing the current row also raises a change notice for Editable, so any
                // binding on that name reads its value again.
                this.RaisePropertyChanged("Editable");
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return _isReadonly;
            }
            set
            {
                _isReadonly = value;
                this.RaisePropertyChanged("IsReadonly");
            }
        }

        public ServiceProviderBillAddWindowViewModel()
        {
           
            // QueryCommand runs init. Id must be set before it runs if an existing bill is to be
            // loaded.
            QueryCommand = new DelegateCommand(init);
            UpdateCommand = new DelegateCommand<Window>(Update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            DateClickCommand = new DelegateCommand(UpdateDate);

        }

        /// <summary>
        /// 加载
        /// </summary>
        public void init()
        {
            string condition = "";

            // Id decides the mode. With a value, the bill is loaded for editing and IsReadonly
            // turns on; without one, a new bill is started and CreateDate is set to now.
            if (Id.HasValue)
            {
                // 修改
                IsReadonly = true;
                condition += string.Format("AND SPB.ID ={0}", Id);
            } else
            {
                IsReadonly = false;
                // The new-bill filter asks for bill id 0, so the query still returns the full
                // column set for ItemData. AddLine needs those columns to create blank rows.
                condition += string.Format("AND SPB.id=0");
                CreateDate = DateTime.Now;
            }

            // Item rows drive the query and the bill is left-joined onto them, so a bill with no
            // items returns no rows and none of its header fields are loaded below. Bill columns
            // that would clash with item columns are renamed, such as TOTAL_AMOUNT, BILL_MEMO and
            // BILL_CREATE_DATE.
            string sql = $@"
                                        SELECT
                                          SPBI.ID,
                                          SPBI.BILL_ID,
                                          SPBI.CLIENT_ID,
                                          SPBI.WAYBILL_NUM,
                                          SPBI.TRANSFER_NUM,
                                          SPBI.WEIGHT,
                                          SPBI.AMOUNT,
                                          SPBI.SERVICE_PROVIDER_WEIGHT,
                                          SPBI.SERVICE_PROVIDER_AMOUNT,
                                          SPBI.DIFF_WEIGHT,
                                          SPBI.DIFF_AMOUNT,
                                          SPBI.DESCRIPTION,
                                          SPBI.MEMO,
                                          SPBI.STATUS,
                                          SPB.SERVICE_PROVIDER_ID,
                                          SPB.BILL_NUM,
                                        SPB.AMOUNT AS TOTAL_AMOUNT,
                                        SPB.ORDER_COUNT,
                                        SPB.ORIGINAL_AMOUNT,
                                        SPB.CURRENCY,
                                        SPB.EXCHANGE_RATE,
                                        SPB.CREATE_USER AS BILL_CREATE_USER,
                                        SPB.CREATE_DATE AS BILL_CREATE_DATE,
                                        SPB.PAYMENT_STATUS,
                                        SPB.MEMO AS BILL_MEMO
                                        FROM T_SERVICE_PROVIDER_BILL_ITEM SPBI
                                        LEFT JOIN T_SERVICE_PROVIDER_BILL SPB
                                        ON SPB.ID =  SPBI.BILL_ID
                                             WHERE 1=1
                                            {condition}";
            
             // DeleteLine later reads an IsSelected column on these rows;
             // DataColumnUtils.IsSelectedDefaultFalse is handed to the query for this table.
             ItemData = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);

            if(ItemData!= null && ItemData.Rows.Count > 0)
            {
                // Header values are the same on every joined row, so the first row is enough. Id
                // is overwritten here with BILL_ID, which in the new-bill case happens only if
                // rows came back.
                DataRow item = ItemData.Rows[0];
                this.Currency = Converter.Convert<string>(item["CURRENCY"] == null ? "" : item["CURRENCY"] );
                // ORDER_COUNT falls back to the text "0", and the other header fields fall back to
                // an empty string, before Converter turns them into the property types.
                this.OrderCount = Converter.Convert<int?>(item["ORDER_COUNT"] == null ? "0" : item["ORDER_COUNT"]);
                this.BillNum = Converter.Convert<string>(item["BILL_NUM"] == null ? "" : item["BILL_NUM"] );
                this.Id = Converter.Convert<long?>(item["BILL_ID"] == null ? "" : item["BILL_ID"] );
                this.Memo = Converter.Convert<string>(item["BILL_MEMO"] == null ? "" : item["BILL_MEMO"] );
                this.Amount = Converter.Convert<decimal?>(item["TOTAL_AMOUNT"] == null ? "" : item["TOTAL_AMOUNT"] );
                this.OriginalAmount = Converter.Convert<decimal?>(item["ORIGINAL_AMOUNT"] == null ? "" : item["ORIGINAL_AMOUNT"] );
                this.ExchangeRate = Converter.Convert<decimal?>(item["EXCHANGE_RATE"] == null ? "" : item["EXCHANGE_RATE"] );
                this.CreateDate = Converter.Convert<DateTime?>(item["BILL_CREATE_DATE"] == null ? "" : item["BILL_CREATE_DATE"] );
                this.ServiceProviderId = Converter.Convert<int?>(item["SERVICE_PROVIDER_ID"] == null ? "" : item["SERVICE_PROVIDER_ID"] );
                this.PaymentStatus = Converter.Convert<int?>(item["PAYMENT_STATUS"] == null ? "" : item["PAYMENT_STATUS"] );

            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// 添加行
        /// </summary>
        public void AddLine()
        {
            // The blank row gets every column of the loaded table. The copy assigned back to
            // ItemData makes the setter raise a change notice, so the grid shows the new row.
            DataRow newLine = ItemData.NewRow();
            
            ItemData.Rows.Add(newLine);
            ItemData = ItemData.DefaultView.ToTable();
        }


        /// <summary>
        /// 删除行
        /// </summary>
        public void DeleteLine()
        {

            // Rows are collected first and removed afterwards, since removing from Rows inside the
            // foreach over it would throw.
            List<DataRow> isSelected = new List<DataRow>();

            foreach (DataRow row in ItemData.Rows)
            {
                if (row["IsSelected"].Equals("True"))
                {
                    isSelected.Add(row);
                }
            }

            foreach (DataRow row in isSelected)
            {
                ItemData.Rows.Remove(row);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="win"></param>
        public void Update(Window win)
        {
            try
            {

                #region 验证要提交的数据

                // 输入验证
                if (!ServiceProviderId.HasValue)
                {
                    // Validation runs in this order: provider, currency, exchange rate, then at
                    // least one item line. The first failure shows its message and nothing is
                    // posted.
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.ServiceProvider")));
                    return;
                }
                if (string.IsNullOrEmpty(Currency))
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed")+ ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.Currency") ));
                    return;
                }
                if (!ExchangeRate.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + ":" + Language.Get("Lang.Alert.Required", Language.Get("Lang.ExchangeRate") ));
                    return;
                }

                if (ItemData.Rows.Count == 0)
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }

                #region 构建请求参数




                // Header fields go into a dictionary, so the JSON keys are the names given here.
                // id carries Id, which stays null unless init loaded a bill or the caller set it.
                Dictionary<string, object> parameter = new Dictionary<string, object>();

                parameter.Add("id", Id);
                parameter.Add("currency", Currency);
                parameter.Add("exchangeRate", ExchangeRate);
                parameter.Add("billNum", BillNum);
                parameter.Add("memo", Memo);
                parameter.Add("serviceProviderId", ServiceProviderId);
                parameter.Add("paymentStatus", PaymentStatus);

                // 单据明细
                List<object> itemsList = new List<object>();
                decimal itemTotalAmount = 0;

                foreach (DataRow row in ItemData.Rows)
                {

                    // Each cell falls back to "0" when its value is null. The weight and amount
                    // cells are then converted to decimal through Converter.
                    object ID = row["ID"] == null ? "0" : row["ID"];
                    object BILL_ID = row["BILL_ID"] == null ? "0" : row["BILL_ID"];
                    string WAYBILL_NUM = row["WAYBILL_NUM"] == null ? "0" : row["WAYBILL_NUM"].ToString();
                    string TRANSFER_NUM = row["TRANSFER_NUM"] == null ? "0" : row["TRANSFER_NUM"].ToString();

                    decimal WEIGHT = Converter.Convert<decimal>(row["WEIGHT"] == null ? "0" : row["WEIGHT"]);
                    decimal AMOUNT = Converter.Convert<decimal>(row["AMOUNT"] == null ? "0" : row["AMOUNT"]);
                    decimal SERVICE_PROVIDER_WEIGHT = Converter.Convert<decimal>(row["SERVICE_PROVIDER_WEIGHT"] == null ? "0" : row["SERVICE_PROVIDER_WEIGHT"]);
                    decimal SERVICE_PROVIDER_AMOUNT = Converter.Convert<decimal>(row["SERVICE_PROVIDER_AMOUNT"] == null ? "0" : row["SERVICE_PROVIDER_AMOUNT"]);

                    // 重量差异
                    decimal DIFF_WEIGHT = Math.Abs(WEIGHT - SERVICE_PROVIDER_WEIGHT);
                    // 金额差异
                    decimal DIFF_AMOUNT = Math.Abs(AMOUNT - SERVICE_PROVIDER_AMOUNT);

                    // The differences above are absolute: WEIGHT 10 with SERVICE_PROVIDER_WEIGHT
                    // 12.5 gives a DIFF_WEIGHT of 2.5, and AMOUNT 100 with SERVICE_PROVIDER_AMOUNT
                    // 90 gives a DIFF_AMOUNT of 10. The bill total sums only AMOUNT, not the
                    // provider's amounts.
                    itemTotalAmount += AMOUNT;

                    // An anonymous object whose property names become the JSON keys of each item.
                    // DESCRIPTION and MEMO fall back to empty strings.
                    var item = new
                    {
                        id = ID,
                        billId = BILL_ID,
                        waybillNum = WAYBILL_NUM,
                        transferNum = TRANSFER_NUM,
                        weight = WEIGHT,
                        amount = AMOUNT,
                        serviceProviderWeight = SERVICE_PROVIDER_WEIGHT,
                        serviceProviderAmount = SERVICE_PROVIDER_AMOUNT,
                        description = row["DESCRIPTION"] == null ? "" : row["DESCRIPTION"].ToString(),
                        memo = row["MEMO"] == null ? "" : row["MEMO"].ToString(),
                        diffWeight = DIFF_WEIGHT,
                        diffAmount = DIFF_AMOUNT,
                    };

                    itemsList.Add(item);

                }

                if (ExchangeRate.HasValue)
                {
                    // originalAmount is the summed AMOUNT times the exchange rate; for example, a
                    // total of 250 at a rate of 7 gives 1750. The lifted multiply with the
                    // nullable rate yields a nullable decimal.
                    parameter.Add("originalAmount", itemTotalAmount * ExchangeRate);
                }


                // orderCount is the number of grid rows, so blank lines added with AddLine count
                // too.
                parameter.Add("orderCount", ItemData.Rows.Count);
                parameter.Add("amount", itemTotalAmount);
                parameter.Add("itemsList", itemsList);

                #endregion
                #endregion

                string body = JsonConvert.SerializeObject(parameter);

                // Both new and edited bills are posted to the same add endpoint; only the body
                // contents, such as id, differ.
                Result<int?> result = DataRequest.Post<int?>("/serviceProviderBill/add", body);

                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // DialogResult true closes the dialog opened with ShowDialog and tells the
                    // caller the bill was saved.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed"));
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while converting cell values, is shown as
                // its message, and the dialog stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        public void UpdateDate()
        {
            // Resets the creation date shown in the form to the current local time; this step
            // saves nothing.
            CreateDate = DateTime.Now;
        }

    }
}
