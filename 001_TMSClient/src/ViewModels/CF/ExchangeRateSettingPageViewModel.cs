/*
 * Backs a screen that lists currencies with their exchange rates and the configured local
 * currency, and sends edited rates back to the server. The constructor runs Query at once, which
 * fills Currency from t_config and Data from t_Currency. SaveCommand runs Save, which turns each
 * row of Data into a name/exchangeRate map and posts the list as JSON. On success, Save calls
 * Query again to reload. Errors in either step are shown in a message box rather than thrown.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.CF
{
    public class ExchangeRateSettingPageViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private String _currency;

        public String Currency
        {
            get { return _currency; }
            set { _currency = value; RaisePropertyChanged("Currency"); }
        }
     

        public ExchangeRateSettingPageViewModel()
        {
            //加载查询
            Query();
            SaveCommand = new DelegateCommand(Save);

        }

        public void Query()
        {
            try
            {
               
                string sqlCurrency = "select t.value from  t_config t where t.key = 'currency.local'";
                Dictionary<string, object> resultCurrency = DataRequest.QueryDictionary(sqlCurrency);
                // A null dictionary leaves Currency unchanged. The value is read under the
                // upper-case key VALUE.
                if (resultCurrency != null)
                {
                    Currency = Converter.Convert<String>(resultCurrency["VALUE"]);
                }
           
                string sql = "select t.name,t.exchange_rate from t_Currency t";
                DataTable rows = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
                
                // An empty currency table keeps whatever Data already holds instead of binding an
                // empty table.
                if (rows.Rows.Count > 0)
                {  
                    Data = rows;
                }

            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }



        public void Save()
        {
            try
            {

                // With no rows, nothing is posted and the user is shown a prompt instead.
                if (Data.Rows.Count > 0)
                {
                    List<object> list = new List<Object>();

                    foreach (DataRow item in Data.Rows)
                    {
                        //序列化需要传入的数据
                        Dictionary<string, object> map = new Dictionary<string, object>();
                        map.Add("name", Converter.Convert<String>(item["NAME"].ToString()));
                        // A DBNull rate becomes null through Converter's Nullable branch. For
                        // example, rows (USD, 7.1) and (EUR, DBNull) serialize to
                        // [{"name":"USD","exchangeRate":7.1},{"name":"EUR","exchangeRate":null}].
                        map.Add("exchangeRate", Converter.Convert<decimal?>(item["EXCHANGE_RATE"]));
                        list.Add(map);
                    }
                    //将数据传入数据库
                    try
                    {

                        string jsonString = JsonConvert.SerializeObject(list);
                        // Status is compared with the exact text "success". Anything else is
                        // treated as failure, and res.Message is appended to the failure text.
                        Result<int?> res = DataRequest.Post<int?>("/currency/update", jsonString, 60000, true);
                        //返回数据
                        if (res.Status == "success")
                        {

                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            //重新加载界面   
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + res.Message);
                        }

                    }catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        // Returning here skips the outer handler, so a failed post is reported in
                        // only one message box.
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                } 
              
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
