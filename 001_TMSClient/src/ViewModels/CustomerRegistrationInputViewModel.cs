/*
 * Loads one client record by id into a dictionary for editing, checks required fields, and posts
 * the edited record back to the server as JSON. Query must run after Id is set: it fills Data, and
 * both update commands read fields from Data with upper-case keys such as NAME and MOBILE_PHONE,
 * so the dictionary from the query has to hold those keys. update requires only a name and sends
 * status 1, while updateAndsave also requires mobile phone and email and sends status 2. On
 * success either command sets the window's DialogResult to true; on failure it shows a message box
 * and leaves the window open.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class CustomerRegistrationInputViewModel : NotificationObject
    {

        /// <summary>
        /// Set once in the constructor from the permission check; ClientAuditingAuth is derived
        /// from it at the same time.
        /// </summary>
        private bool _isDisplayM;
        private string _clientAuditingAuth;
        private int? _id;
        private Dictionary<string, object> _data;

        /// <summary>
        /// 初始化
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> UpdateAndSaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }
        /// <summary>
        /// Holds the text of a WPF Visibility value, either "Visible" or "Collapsed", chosen from
        /// IsDisplayM in the constructor.
        /// </summary>
        public string ClientAuditingAuth
        {
            get { return _clientAuditingAuth; }
            set { _clientAuditingAuth = value; RaisePropertyChanged("ClientAuditingAuth"); }
        }

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Null until Query succeeds; both update commands return early while it is null.
        /// </summary>
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        public CustomerRegistrationInputViewModel()
        {
            // The permission is read only here, so a permission change after construction does not
            // change IsDisplayM or ClientAuditingAuth.
            IsDisplayM = UserPermition.HasPermition("W_ClientAuditing");
            if (IsDisplayM)
            {
                ClientAuditingAuth = "Visible";
            }
            else
            {
                ClientAuditingAuth = "Collapsed";
            }

            // The update and close commands take the window as their command parameter so they can
            // set its DialogResult or close it.
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<Window>(update);
            UpdateAndSaveCommand = new DelegateCommand<Window>(updateAndsave);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        public void Query()
        {
            // With no Id nothing is queried and Data keeps whatever it held before.
            if (Id == null)
            {
                return;
            }
            try
            {
                // The id is bound to the ? placeholder by the query call instead of being written
                // into the SQL text; string.Format has no arguments here, so the text passes
                // through unchanged.
                string querySql = string.Format(
                    @" 
                                                select t.id,
                                                       t.mobile_phone,
                                                       t.telephone,
                                                       t.email,
                                                       t.name,
                                                       t.manager_name,
                                                       t.qq,
                                                       t.wechat,
                                                       t.msn,
                                                       t.skype,
                                                       t.fax,
                                                       t.country,
                                                       t.province,
                                                       t.city,
                                                       t.address
                                                  from t_client t where t.id=?");
                // Replacing Data raises PropertyChanged so bound fields refresh; if the query
                // throws, Data keeps its previous value.
                this.Data = DataRequest.QueryDictionary(querySql, new object[] { Id }, true);

            }
            catch (Exception ex)
            {
                // Query errors are shown and swallowed, so the caller cannot tell a failed query
                // from one that succeeded.
                MessageBox.Show("查询失败" + "\r\n" + ex.Message);
            }

        }


        public void update(Window win)
        {
            if (this.Data == null)
            {
                return;
            }
            // Only an exactly empty name is rejected; a name made only of spaces passes.
            if (this.Data["NAME"].ToString() == "")
            {
                
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }

            try
            {
                // The anonymous type's property names become the JSON keys, e.g. MANAGER_NAME is
                // sent as managerName, and a null field is sent as "" rather than null.
                var client = new
                {
                    id = Converter.Convert<int?>(this.Data["ID"]),
                    name = this.Data["NAME"] == null ? "" : this.Data["NAME"].ToString(),
                    telephone = this.Data["TELEPHONE"] == null ? "" : this.Data["TELEPHONE"].ToString(),
                    mobilePhone = this.Data["MOBILE_PHONE"] == null ? "" : this.Data["MOBILE_PHONE"].ToString(),
                    email = this.Data["EMAIL"] == null ? "" : this.Data["EMAIL"].ToString(),
                    managerName = this.Data["MANAGER_NAME"] == null ? "" : this.Data["MANAGER_NAME"].ToString(),
                    country = this.Data["COUNTRY"] == null ? "" : this.Data["COUNTRY"].ToString(),
                    province = this.Data["PROVINCE"] == null ? "" : this.Data["PROVINCE"].ToString(),
                    city = this.Data["CITY"] == null ? "" : this.Data["CITY"].ToString(),
                    address = this.Data["ADDRESS"] == null ? "" : this.Data["ADDRESS"].ToString(),
                    qq = this.Data["QQ"] == null ? "" : this.Data["QQ"].ToString(),
                    wechat = this.Data["WECHAT"] == null ? "" : this.Data["WECHAT"].ToString(),
                    msn = this.Data["MSN"] == null ? "" : this.Data["MSN"].ToString(),
                    skype = this.Data["SKYPE"] == null ? "" : this.Data["SKYPE"].ToString(),
                    fax = this.Data["FAX"] == null ? "" : this.Data["FAX"].ToString(),
                    status = 1
                };

                string data = JsonConvert.SerializeObject(client);
                var resultObj = DataRequest.Post<int?>("/client/update", data, 60000);
                // Only a Status of exactly "success" counts; any other value shows the failure
                // message and keeps the dialog open for another try.
                if (resultObj.Status == "success")
                {

                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Setting DialogResult on a window shown with ShowDialog closes it, so no
                    // Close call is needed here.
                    win.DialogResult = true;

                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }
            }
            catch (Exception ex)
            {

                // Covers errors from the id conversion, JSON serialization and the post; only the
                // exception text is shown.
                MessageBox.Show(ex.Message);
            }

        }


        public void updateAndsave(Window win)
        {
            if (this.Data == null)
            {
                return;
            }
            // The same name rule as update; the two further checks below apply only to this
            // command.
            if (this.Data["NAME"].ToString() == "")
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }

            // A null value is treated the same as an empty one and shows the required message.
            if (this.Data["MOBILE_PHONE"] == null || string.IsNullOrEmpty(this.Data["MOBILE_PHONE"].ToString()))
            {

                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.MobliePhone"));
                return;
            }
            // Email is checked only for presence, not for its form.
            if (this.Data["EMAIL"] == null || string.IsNullOrEmpty(this.Data["EMAIL"].ToString()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Email"));
                return;
            }
            try
            {
                // Same fields as update, sent with status 2.
                var client = new
                {
                    id = Converter.Convert<int?>(this.Data["ID"]),
                    name = this.Data["NAME"] == null ? "" : this.Data["NAME"].ToString(),
                    telephone = this.Data["TELEPHONE"] == null ? "" : this.Data["TELEPHONE"].ToString(),
                    mobilePhone = this.Data["MOBILE_PHONE"] == null ? "" : this.Data["MOBILE_PHONE"].ToString(),
                    email = this.Data["EMAIL"] == null ? "" : this.Data["EMAIL"].ToString(),
                    managerName = this.Data["MANAGER_NAME"] == null ? "" : this.Data["MANAGER_NAME"].ToString(),
                    country = this.Data["COUNTRY"] == null ? "" : this.Data["COUNTRY"].ToString(),
                    province = this.Data["PROVINCE"] == null ? "" : this.Data["PROVINCE"].ToString(),
                    city = this.Data["CITY"] == null ? "" : this.Data["CITY"].ToString(),
                    address = this.Data["ADDRESS"] == null ? "" : this.Data["ADDRESS"].ToString(),
                    qq = this.Data["QQ"] == null ? "" : this.Data["QQ"].ToString(),
                    wechat = this.Data["WECHAT"] == null ? "" : this.Data["WECHAT"].ToString(),
                    msn = this.Data["MSN"] == null ? "" : this.Data["MSN"].ToString(),
                    skype = this.Data["SKYPE"] == null ? "" : this.Data["SKYPE"].ToString(),
                    fax = this.Data["FAX"] == null ? "" : this.Data["FAX"].ToString(),
                    status = 2
                };
                string data = JsonConvert.SerializeObject(client);
                // Same endpoint and timeout as update; only the status value in the body differs.
                var resultObj = DataRequest.Post<int?>("/client/update", data, 60000);
                if (resultObj.Status == "success")
                {

                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Closes the dialog with a true result, as in update.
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


        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="win"></param>
        public void Close(Window win)
        {
            // Closes without setting DialogResult, so ShowDialog returns false to the caller.
            win.Close();
        }
    }
}
