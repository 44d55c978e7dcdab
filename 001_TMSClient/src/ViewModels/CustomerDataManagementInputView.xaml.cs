/*
 * Backs a dialog for adding or editing one customer record. The constructor checks the
 * W_ClientManage permission to set a visibility flag and string, then wires four commands. Query
 * loads the t_client row for Id into the Data dictionary and derives Status and the invoice-print
 * checkbox from that row. The view edits Data, and Save reads the same upper-case keys back into
 * an anonymous object, serializes it to JSON and posts it to an add or an update endpoint
 * depending on Id. Save and Cancel both receive the hosting Window and end the dialog through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class CustomerDataManagementInputViewModel : NotificationObject
    {
        private bool _isDisplayM;
        private string _clientManageAuth;
        private bool _isCheck;
        private int? _id;
        private string _key;
        private int _status;
        private int reruenValue;

        /// <summary>
        ///查询
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        ///客户保存
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public DelegateCommand GetKeyCommand { get; private set; }

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        public string ClientManageAuth
        {
            get { return _clientManageAuth; }
            set
            {
                _clientManageAuth = value;
                RaisePropertyChanged("ClientManageAuth");
            }
        }

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                RaisePropertyChanged("Key");
            }
        }

        public int Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Data starts as an empty dictionary, so Save reads keys with the Dictionary indexer. If a
        /// key such as "NAME" was never filled by Query or the view, that read throws
        /// KeyNotFoundException, and Save's catch reports it in a message box.
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        public int ReruenValue
        {
            get { return reruenValue; }
            set
            {
                reruenValue = value;
                RaisePropertyChanged("ReruenValue");
            }
        }

        public CustomerDataManagementInputViewModel()
        {
            // The permission result is stored twice: as a bool in IsDisplayM and as one of the two
            // WPF Visibility value names in ClientManageAuth.
            IsDisplayM = UserPermition.HasPermition("W_ClientManage");
            if (IsDisplayM)
            {
                ClientManageAuth = "Visible";
            }
            else
            {
                ClientManageAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            // Save and Cancel take the hosting Window as their command parameter so they can end
            // the dialog themselves, while Query and GetKey need no argument.
            SaveCommand = new DelegateCommand<Window>(Save);
            GetKeyCommand = new DelegateCommand(GetKey);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Query()
        {
            //新增
            if (!Id.HasValue)
            {
                // With no Id there is no stored row to load, so Data keeps its current contents
                // and the dialog acts as a new-customer form.
                return;
            }
            try
            {
                // The "?" is a positional placeholder filled from the object array passed on the
                // next line, so Id is not written into the SQL text.
                string sql = @"
                                select
	                               *
                                from
	                                t_client o where o.id=?";
                // Data is replaced as a whole by the row returned for this Id. Save later reads
                // this row's columns back through the same upper-case keys, such as "NAME" and
                // "STATUS".
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
                // If the row has no STATUS key, the indexer throws and the catch below shows the
                // message. A null STATUS value falls back to 2.
                if (Data["STATUS"] != null)
                {
                    Status = Converter.Convert<int>(Data["STATUS"]);
                }
                else
                {
                    Status = 2;
                }

                // INVOICE_PRINT is read as a nullable int. A value of 1 ticks the box and 0 clears
                // it. A null or any other value leaves IsCheck as it was before the load.
                var value = Converter.Convert<int?>(Data["INVOICE_PRINT"]);
                switch (value)
                {
                    case 1:
                        {
                            IsCheck = true;
                            break;
                        }
                    case 0:
                        {
                            IsCheck = false;
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure after Data was replaced leaves the new row in place with Status and
                // IsCheck only partly updated.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win)
        {
            // This block turns the checkbox into the 0/1 flag that is sent. When IsCheck is false
            // the result is 0. When IsCheck is true, the second test compares it with IsPrint
            // (also true), so the result is 1.
            bool IsPrint = true;
            int isInvoicePrint = 0;//不选：0，选中：1
            if (!IsCheck)
            {
                IsCheck = false;
                isInvoicePrint = 0;
            }
            else if (IsCheck == IsPrint)
            {
                isInvoicePrint = 1;
            }
            // Only an Id of exactly 0 takes the add path. Any other value, including null, takes
            // the update branch, which sends that Id as the id field.
            if (Id == 0)
            {
                try
                {
                    // Json.NET uses the anonymous member names as JSON keys, so the payload keys
                    // are exactly these lower-case names, for example name and mobile_phone. Each
                    // value is converted from the matching upper-case Data key, except status and
                    // invoice_print, which come from Status and the computed checkbox flag.
                    var p = new
                    {
                        name = Converter.Convert<string>(Data["NAME"]),
                        mobile_phone = Converter.Convert<string>(Data["MOBILE_PHONE"]),
                        email = Converter.Convert<string>(Data["EMAIL"]),
                        manager_name = Converter.Convert<string>(Data["MANAGER_NAME"]),
                        service_user_name = Converter.Convert<string>(Data["SERVICE_USER_NAME"]),
                        pickup_user_name = Converter.Convert<string>(Data["PICKUP_USER_NAME"]),
                        source = Converter.Convert<string>(Data["SOURCE"]),
                        type = Converter.Convert<string>(Data["TYPE"]),
                        settlement_mode = Converter.Convert<string>(Data["SETTLEMENT_MODE"]),
                        settler_name = Converter.Convert<string>(Data["SETTLER_NAME"]),
                        country = Converter.Convert<string>(Data["COUNTRY"]),
                        province = Converter.Convert<string>(Data["PROVINCE"]),
                        city = Converter.Convert<string>(Data["CITY"]),
                        address = Converter.Convert<string>(Data["ADDRESS"]),
                        postcode = Converter.Convert<string>(Data["POSTCODE"]),
                        qq = Converter.Convert<string>(Data["QQ"]),
                        wechat = Converter.Convert<string>(Data["WECHAT"]),
                        msn = Converter.Convert<string>(Data["MSN"]),
                        skype = Converter.Convert<string>(Data["SKYPE"]),
                        telephone = Converter.Convert<string>(Data["TELEPHONE"]),
                        fax = Converter.Convert<string>(Data["FAX"]),
                        sender_name = Converter.Convert<string>(Data["SENDER_NAME"]),
                        sender_country = Converter.Convert<string>(Data["SENDER_COUNTRY"]),
                        sender_province = Converter.Convert<string>(Data["SENDER_PROVINCE"]),
                        sender_city = Converter.Convert<string>(Data["SENDER_CITY"]),
                        sender_address = Converter.Convert<string>(Data["SENDER_ADDRESS"]),
                        sender_postcode = Converter.Convert<string>(Data["SENDER_POSTCODE"]),
                        sender_sms = Converter.Convert<string>(Data["SENDER_SMS"]),
                        sender_phone = Converter.Convert<string>(Data["SENDER_PHONE"]),
                        feature = Converter.Convert<string>(Data["FEATURE"]),
                        credit_status = Converter.Convert<int?>(Data["CREDIT_STATUS"]),
                        credit_limit = Converter.Convert<decimal?>(Data["CREDIT_LIMIT"]),
                        paydays = Converter.Convert<int?>(Data["PAYDAYS"]),
                        invoice_print = isInvoicePrint,
                        invoice_type = Converter.Convert<int?>(Data["INVOICE_TYPE"]),
                        invoice_title = Converter.Convert<int?>(Data["INVOICE_TITLE"]),
                        taxpayer_num = Converter.Convert<string>(Data["TAXPAYER_NUM"]),
                        taxpayer_name = Converter.Convert<string>(Data["TAXPAYER_NAME"]),
                        taxpayer_phone = Converter.Convert<string>(Data["TAXPAYER_PHONE"]),
                        business_license = Converter.Convert<string>(Data["BUSINESS_LICENSE"]),
                        legal_person = Converter.Convert<string>(Data["LEGAL_PERSON"]),
                        legao_person_id = Converter.Convert<string>(Data["LEGAO_PERSON_ID"]),
                        ceo_name = Converter.Convert<string>(Data["CEO_NAME"]),
                        bank_name = Converter.Convert<string>(Data["BANK_NAME"]),
                        bank_account = Converter.Convert<string>(Data["BANK_ACCOUNT"]),
                        memo = Converter.Convert<string>(Data["MEMO"]),
                        status = Converter.Convert<int?>(Status)
                    };
                    // The name check runs only after p has been built, so a missing Data key fails
                    // in the catch before this validation is reached. A name made only of spaces
                    // counts as empty.
                    if (string.IsNullOrWhiteSpace(p.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ClientName"));
                        return;
                    }
                    var json = JsonConvert.SerializeObject(p);
                    // Success is decided only by the result's Status string equalling "success".
                    // Any other status shows the generic failure text without the server's
                    // message.
                    var result = DataRequest.Post<int?>("/client/add", json, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.AddSuccess"));
                        // Setting DialogResult on a window opened with ShowDialog closes it and
                        // makes ShowDialog return true, which the opener can use to refresh.
                        win.DialogResult = true;
                    }
                    else
                    {
                        // On failure the window stays open with the entered Data intact, so the
                        // user can correct it and save again.
                        MessageBox.Show(Language.Get("Lang.AddFailed"));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                //修改客户
                try
                {
                    // The update payload has the same fields as the add payload, with id first,
                    // and it is posted to the update endpoint instead.
                    var p = new
                    {
                        id = Converter.Convert<int?>(Id),
                        name = Converter.Convert<string>(Data["NAME"]),
                        mobile_phone = Converter.Convert<string>(Data["MOBILE_PHONE"]),
                        email = Converter.Convert<string>(Data["EMAIL"]),
                        manager_name = Converter.Convert<string>(Data["MANAGER_NAME"]),
                        service_user_name = Converter.Convert<string>(Data["SERVICE_USER_NAME"]),
                        pickup_user_name = Converter.Convert<string>(Data["PICKUP_USER_NAME"]),
                        source = Converter.Convert<string>(Data["SOURCE"]),
                        type = Converter.Convert<string>(Data["TYPE"]),
                        settlement_mode = Converter.Convert<string>(Data["SETTLEMENT_MODE"]),
                        settler_name = Converter.Convert<string>(Data["SETTLER_NAME"]),
                        country = Converter.Convert<string>(Data["COUNTRY"]),
                        province = Converter.Convert<string>(Data["PROVINCE"]),
                        city = Converter.Convert<string>(Data["CITY"]),
                        address = Converter.Convert<string>(Data["ADDRESS"]),
                        postcode = Converter.Convert<string>(Data["POSTCODE"]),
                        qq = Converter.Convert<string>(Data["QQ"]),
                        wechat = Converter.Convert<string>(Data["WECHAT"]),
                        msn = Converter.Convert<string>(Data["MSN"]),
                        skype = Converter.Convert<string>(Data["SKYPE"]),
                        telephone = Converter.Convert<string>(Data["TELEPHONE"]),
                        fax = Converter.Convert<string>(Data["FAX"]),
                        sender_name = Converter.Convert<string>(Data["SENDER_NAME"]),
                        sender_country = Converter.Convert<string>(Data["SENDER_COUNTRY"]),
                        sender_province = Converter.Convert<string>(Data["SENDER_PROVINCE"]),
                        sender_city = Converter.Convert<string>(Data["SENDER_CITY"]),
                        sender_address = Converter.Convert<string>(Data["SENDER_ADDRESS"]),
                        sender_postcode = Converter.Convert<string>(Data["SENDER_POSTCODE"]),
                        sender_sms = Converter.Convert<string>(Data["SENDER_SMS"]),
                        sender_phone = Converter.Convert<string>(Data["SENDER_PHONE"]),
                        feature = Converter.Convert<string>(Data["FEATURE"]),
                        credit_status = Converter.Convert<int?>(Data["CREDIT_STATUS"]),
                        credit_limit = Converter.Convert<decimal?>(Data["CREDIT_LIMIT"]),
                        paydays = Converter.Convert<int?>(Data["PAYDAYS"]),
                        invoice_print = isInvoicePrint,
                        invoice_type = Converter.Convert<int?>(Data["INVOICE_TYPE"]),
                        invoice_title = Converter.Convert<int?>(Data["INVOICE_TITLE"]),
                        taxpayer_num = Converter.Convert<string>(Data["TAXPAYER_NUM"]),
                        taxpayer_name = Converter.Convert<string>(Data["TAXPAYER_NAME"]),
                        taxpayer_phone = Converter.Convert<string>(Data["TAXPAYER_PHONE"]),
                        business_license = Converter.Convert<string>(Data["BUSINESS_LICENSE"]),
                        legal_person = Converter.Convert<string>(Data["LEGAL_PERSON"]),
                        legao_person_id = Converter.Convert<string>(Data["LEGAO_PERSON_ID"]),
                        ceo_name = Converter.Convert<string>(Data["CEO_NAME"]),
                        bank_name = Converter.Convert<string>(Data["BANK_NAME"]),
                        bank_account = Converter.Convert<string>(Data["BANK_ACCOUNT"]),
                        memo = Converter.Convert<string>(Data["MEMO"]),
                        status = Converter.Convert<int?>(Status)
                    };
                    if (string.IsNullOrWhiteSpace(p.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ClientName"));
                        return;
                    }
                    var json = JsonConvert.SerializeObject(p);
                    var result = DataRequest.Post<int?>("/client/update", json, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        // As on the add path, a true DialogResult closes the dialog and reports
                        // success to the opener.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

        }
        public void GetKey()
        {
            // Guid "D" format is 36 characters: 32 hex digits and 4 hyphens. Removing the hyphens
            // leaves 32 hex digits, and the first 16 are kept, so Key is always 16 lower-case hex
            // characters.
            Key = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16);
        }
        public void Cancel(Window win)
        {
            // The window closes without a DialogResult being set, so a ShowDialog caller gets
            // false and does not treat it as a save.
            win.Close();
        }
    }
}
