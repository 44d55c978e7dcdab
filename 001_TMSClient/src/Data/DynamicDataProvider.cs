/*
 * Builds the lists and tables that fill drop-down menus from reference data. Most properties
 * follow one path: when Cache is true they read the table held by DataCache, and they call the
 * matching DataCache loader when caching is off or that table is null. Each row is then mapped
 * into a model with Converter.Convert, and when Optional is true an entry named by
 * Language.Get("Lang.None") is put at index 0. Set Cache and Optional before reading a property,
 * because every getter rebuilds its result on each read and stores nothing in the provider. A few
 * members query DataRequest directly or build fixed lists, and some add the empty entry whether or
 * not Optional is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Collections.Concurrent;
using TMS.Client.Models;
using TMS.Client.Utils;


namespace TMS.Client.Data
{
    /// <summary>
    /// 各种动态下拉菜单
    /// </summary>
    public class DynamicDataProvider
    {
        /// <summary>
        /// 是否缓存
        /// </summary>
        public bool Cache { get; set; }

        /// <summary>
        /// 是否增加<<空>>
        /// </summary>
        public bool Optional { get; set; }

        #region 系统
        /// <summary>
        /// 快递类型
        /// </summary>
        public List<ExpressModel> ExpressModel
        {
            // The cached table is used only when Cache is true and it is not null; otherwise
            // LoadExpressModel supplies the rows. The getter itself keeps neither table, so the
            // next read repeats the same choice.
            get
            {
                DataTable ExpressModeDataTable = null;
                if (Cache)
                    ExpressModeDataTable = DataCache.ExpressModel;
                if (ExpressModeDataTable == null)
                    ExpressModeDataTable = DataCache.LoadExpressModel();
                // The array is sized to the row count, so an empty table gives an empty list, or a
                // list holding only the empty entry when Optional is true.
                var data = new ExpressModel[ExpressModeDataTable.Rows.Count];
                for (int i = 0; i < ExpressModeDataTable.Rows.Count; i++)
                {
                    // Each column name must exist in the table, because the DataRow string indexer
                    // throws for an unknown column. A missing column therefore fails the whole
                    // getter, not just one row.
                    data[i] = new ExpressModel()
                    {
                        Id = Converter.Convert<int?>(ExpressModeDataTable.Rows[i]["ID"]),
                        Code = Converter.Convert<string>(ExpressModeDataTable.Rows[i]["CODE"]),
                        Name = Converter.Convert<string>(ExpressModeDataTable.Rows[i]["NAME"])
                    };
                }

                List<ExpressModel> express = data.ToList();
                if (Optional)
                {
                    // The empty entry sets only Name, so its Id and Code keep their defaults of
                    // null. A caller can use the null Id to tell the empty choice from a real one.
                    // For example, three rows with Optional on give four items, with the real rows
                    // at indexes 1 to 3.
                    express.Insert(0, new ExpressModel() { Name = Language.Get("Lang.None") });
                }
                return express;
            }
        }
        /// <summary>
        /// 角色
        /// </summary>
        public DataTable Role
        {
            // Unlike most members, this one returns the DataTable itself rather than mapped
            // models. Without Optional, the caller gets exactly the table that came from the cache
            // or the loader.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Role;
                if (data == null)
                    data = DataCache.LoadRole(null);

                // The empty row is inserted into a copy of the table that was returned by the
                // cache or the loader. Only NAME is set, so the other columns of that row stay
                // unset.
                if (Optional)
                {
                    data = data.Copy();
                    DataRow newRow = data.NewRow();
                    newRow["NAME"] = Language.Get("Lang.None");
                    // NewRow gives the row the table's schema, with unset columns holding their
                    // column defaults. InsertAt with index 0 puts it ahead of every loaded row, so
                    // a control bound to the table shows it first.
                    data.Rows.InsertAt(newRow, 0);
                }

                return data;
            }
        }

        /// <summary>
        /// Maps every column of the organization table into an Organization. Type and Status are
        /// read as short, and both dates as non-nullable DateTime.
        /// </summary>
        public List<Organization> Organization
        {
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Organization;
                if (data == null)
                    data = DataCache.LoadOrganization(null);
                var org = new Organization[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    org[i] = new Organization()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        Alias = Converter.Convert<string>(data.Rows[i]["ALIAS"]),
                        Type = Converter.Convert<short>(data.Rows[i]["TYPE"]),
                        Address = Converter.Convert<string>(data.Rows[i]["ADDRESS"]),
                        Contact = Converter.Convert<string>(data.Rows[i]["CONTACT"]),
                        Phone = Converter.Convert<string>(data.Rows[i]["PHONE"]),
                        CreateUser = Converter.Convert<string>(data.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(data.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(data.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(data.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(data.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(data.Rows[i]["MEMO"])                                                                      
                    };
                }
                // When Optional is true, the empty entry gets only a Name. Its Id stays null and
                // its Type stays 0.
                var orgnizations= org.ToList();
                if (Optional)
                {
                    orgnizations.Insert(0, new Organization() { Name = Language.Get("Lang.None") });
                }
                return orgnizations;
            }
        }

        /// <summary>
        /// Reads from a new provider whose Cache and Optional start false. The organizations are
        /// therefore always loaded through LoadOrganization, whatever this instance's Cache is.
        /// Only those with Type equal to 3 are kept.
        /// </summary>
        public List<Organization> Site
        {
            get
            {
                var orgs = new DynamicDataProvider().Organization
                                                        .Where(item=>item.Type==3)
                                                         .ToList();
                // The empty entry is added whether or not this instance's Optional is true. So the
                // list always has at least one item, even when no organization matches the filter.
                orgs.Insert(0, new Organization() { Name = Language.Get("Lang.None") });

                return orgs;
            }
        }





        /// <summary>
        /// 服务供应商
        /// </summary>
        public List<ServiceProvider> ServiceProvider
        {
            // Follows the same cache-then-loader path as the other members. Status is read as a
            // nullable short here, where Organization and Price use a plain short.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.ServiceProvider;
                if (data == null)
                    data = DataCache.LoadServiceProvider(null);
                var sp = new ServiceProvider[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    sp[i] = new ServiceProvider()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        Address = Converter.Convert<string>(data.Rows[i]["ADDRESS"]),
                        Contact = Converter.Convert<string>(data.Rows[i]["CONTACT"]),
                        Phone = Converter.Convert<string>(data.Rows[i]["PHONE"]),
                        Account = Converter.Convert<string>(data.Rows[i]["ACCOUNT"]),
                        Status = Converter.Convert<short?>(data.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(data.Rows[i]["MEMO"])                                                                                                                                                                                                                         
                    };
                }
                var serviceProviders = sp.ToList() ;
                if (Optional)
                {
                    // The inserted ServiceProvider sets only Name, so its Id and Status stay null.
                    serviceProviders.Insert(0, new ServiceProvider() { Name = Language.Get("Lang.None") });
                }
                return serviceProviders;
            }
        }

        /// <summary>
        /// 服务类型
        /// </summary>
        public List<ServiceType> ServiceType
        {
            // Service types add an API_CODE column to the usual audit columns. ModifyDate is read
            // as a string while CreateDate is read as a DateTime, so the two dates reach the model
            // in different forms.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.ServiceType;
                if (data == null)
                    data = DataCache.LoadServiceType(null);
                var st= new ServiceType[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    st[i] = new ServiceType()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        CreateUser = Converter.Convert<string>(data.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(data.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(data.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<string>(data.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(data.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(data.Rows[i]["MEMO"]),                        
                        ApiCode = Converter.Convert<string>(data.Rows[i]["API_CODE"])
                    };
                }
                var stl = st.ToList();
                if (Optional)
                {
                    // With Optional on, the empty ServiceType goes first, and every loaded row
                    // shifts up one index.
                    stl.Insert(0, new ServiceType() { Name = Language.Get("Lang.None") });
                }
                return stl;
            }
        }


        /// <summary>
        /// 分拣规则
        /// </summary>
        public List<SortingRule> SortingRule
        {
            // Sorting rules carry a Description and a Rule text but no Status or Memo column. Only
            // the eight columns listed must exist in the table.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.SortingRule;
                if (data == null)
                    data = DataCache.LoadSortingRule(null);
                var sr = new SortingRule[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    sr[i] = new SortingRule()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        Description = Converter.Convert<string>(data.Rows[i]["DESCRIPTION"]),
                        Rule = Converter.Convert<string>(data.Rows[i]["RULE"]),
                        CreateUser = Converter.Convert<string>(data.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(data.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(data.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(data.Rows[i]["MODIFY_DATE"])                                                                        
                    };
                }
                var sortingRule = sr.ToList();
                if (Optional)
                {
                    sortingRule.Insert(0, new SortingRule() { Name = Language.Get("Lang.None") });
                }
                return sortingRule;
            }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public List<Price> Price
        {
            // The fee and discount columns are read as nullable decimals, so a row may carry no
            // value for them. Status is read as a plain short.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Price;
                if (data == null)
                    data = DataCache.LoadPrice(null);
                var pl = new Price[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    pl[i] = new Price()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        CustomsFee = Converter.Convert<decimal?>(data.Rows[i]["CUSTOMS_FEE"]),
                        FuelFee = Converter.Convert<decimal?>(data.Rows[i]["FUEL_FEE"]),
                        Discount = Converter.Convert<decimal?>(data.Rows[i]["DISCOUNT"]),
                        CreateUser = Converter.Convert<string>(data.Rows[i]["CREATE_USER"]),
                        CreateDate = Converter.Convert<DateTime>(data.Rows[i]["CREATE_DATE"]),
                        ModifyUser = Converter.Convert<string>(data.Rows[i]["MODIFY_USER"]),
                        ModifyDate = Converter.Convert<DateTime>(data.Rows[i]["MODIFY_DATE"]),
                        Status = Converter.Convert<short>(data.Rows[i]["STATUS"]),
                        Memo = Converter.Convert<string>(data.Rows[i]["MEMO"])                                                                                                 
                    };
                }
                var prices = pl.ToList();
                if (Optional)
                {
                    prices.Insert(0, new Price() { Name = Language.Get("Lang.None") });
                }
                return prices;
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public List<Currency> Currency
        {
            // Only NAME and EXCHANGE_RATE are read, so a Currency here has no Id. The empty entry
            // differs from real ones only by its Name and a null ExchangeRate.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Currency;
                if (data == null)
                    data = DataCache.LoadCurrency(null);
                var cr = new Currency[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    cr[i] = new Currency()
                    {
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        ExchangeRate = Converter.Convert<decimal?>(data.Rows[i]["EXCHANGE_RATE"])
                    };
                }
                var currency = cr.ToList();
                if (Optional)
                {
                    currency.Insert(0, new Currency() { Name = Language.Get("Lang.None") });
                }
                return currency;
            }
        }

        /// <summary>
        /// 排班
        /// </summary>
        public List<KeyValueEntry> Schedule
        {
            // The result is built as a growing list, not a fixed-size array, because rows can be
            // skipped. The final count can therefore be less than the table's row count.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Schedule;
                if (data == null)
                    data = DataCache.LoadSchedule(null);
                List<KeyValueEntry> schedule = new List<KeyValueEntry>();

                for (int i = 0; i < data.Rows.Count; i++)
                {
                    string key = Converter.Convert<string>(data.Rows[i]["KEY"]);
                    string value = Converter.Convert<string>(data.Rows[i]["VALUE"]);
                    // The display name comes from a language key formed from the row's KEY. For
                    // example, a key of "A" is looked up as "Lang.Enum.Config.A".
                    string name = Language.Get("Lang.Enum.Config." + key);
                    // A row whose lookup gives null or empty text is left out entirely. Adding a
                    // row to the schedule table therefore has no visible effect until a matching
                    // language entry exists.
                    if (string.IsNullOrEmpty(name))
                        continue;
                    schedule.Add(new KeyValueEntry()
                    {
                        Key = key,
                        Value = value,
                        Name = name
                    });
                }



                if (Optional)
                {
                    schedule.Insert(0, new KeyValueEntry() { Name = Language.Get("Lang.None") });
                }
                return schedule;
            }
        }
        /// <summary>
        /// 用户
        /// </summary>
        public List<User> User
        {
            // Users are keyed by a string Id, read from ID, with ACCOUNT and NAME alongside. No
            // other column is required.
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.User;
                if (data == null)
                    data = DataCache.LoadUser(null);
                var user = new User[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    user[i] = new User
                    {
                        Id = Converter.Convert<string>(data.Rows[i]["ID"]),
                        Account = Converter.Convert<string>(data.Rows[i]["ACCOUNT"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"])
                    };
                }

                var users = user.ToList();
                if (Optional)
                {
                    // Setting Id to null is explicit here, though a new User would already start
                    // with a null Id.
                    users.Insert(0, new User() { Id = null, Name = Language.Get("Lang.None") });
                }

                return users;
            }
        }

        /// <summary>
        /// Client rows are mapped into Customer models. MOBILE_PHONE and MANAGER_NAME are read
        /// along with the usual Id, Name and CreateDate.
        /// </summary>
        public List<Customer> Client
        {
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Client;
                if (data == null)
                    data = DataCache.LoadClient(null);
                var clients = new Customer[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    clients[i] = new Customer
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        Email = Converter.Convert<string>(data.Rows[i]["EMAIL"]),
                        MobilePhone = Converter.Convert<string>(data.Rows[i]["MOBILE_PHONE"]),
                        ManagerName = Converter.Convert<string>(data.Rows[i]["MANAGER_NAME"]),
                        CreateDate = Converter.Convert<DateTime>(data.Rows[i]["CREATE_DATE"])
                    };
                }

                var clt = clients.ToList();
                if (Optional)
                {
                    clt.Insert(0, new Customer() { Name = Language.Get("Lang.None") });
                }

                return clt;
            }
        }

        /// <summary>
        /// The source is already a list of ServiceProviderConnectionMessage, so no row mapping is
        /// done. The loader takes no argument, unlike most loaders here.
        /// </summary>
        public List<ServiceProviderConnectionMessage> ConnectedServiceProvider
        {
            get
            {
                List<ServiceProviderConnectionMessage> datas = null;
                if (Cache)
                    datas = DataCache.ConnectedServiceProvider;
                if (datas == null)
                    datas = DataCache.LoadConnectedServiceProvider();

                // The empty entry is inserted into a copy of the list that was returned by the
                // cache or the loader.
                if (Optional)
                {
                    // The list constructor copies the element references. The entries are shared
                    // with the source list, and only the inserted empty entry and the list itself
                    // are new.
                    datas = new List<ServiceProviderConnectionMessage>(datas);
                    datas.Insert(0, new ServiceProviderConnectionMessage() { Name = Language.Get("Lang.None") });
                }

                return datas;
            }
        }

        /// <summary>
        /// Returns the table from the cache or the loader unchanged. No empty row is added even
        /// when Optional is true.
        /// </summary>
        public DataTable ConnectedTrackNetwrok
        {
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.ConnectedTrackNetwrok;
                if (data == null)
                    data = DataCache.LoadConnectedTrackNetwrok();
                return data;
            }
        }

        /// <summary>
        /// Destinations include postcode and phone expression columns, which are passed through as
        /// plain strings. The loader takes no argument.
        /// </summary>
        public List<Destination> Destination
        {
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.Destination;
                if (data == null)
                    data = DataCache.LoadDestination();
                var dest = new Destination[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    dest[i] = new Destination()
                    {
                        Id = Converter.Convert<int?>(data.Rows[i]["ID"]),
                        Name = Converter.Convert<string>(data.Rows[i]["NAME"]),
                        PostcodeExpression = Converter.Convert<string>(data.Rows[i]["POSTCODE_EXPRESSION"]),
                        PhoneExpression = Converter.Convert<string>(data.Rows[i]["PHONE_EXPRESSION"]),
                        Code = Converter.Convert<string>(data.Rows[i]["CODE"]),
                        Alias = Converter.Convert<string>(data.Rows[i]["ALIAS"])


                    };
                }

                // When Optional is true, the empty Destination goes first, with a null Id, Code
                // and Alias.
                var tt = dest.ToList();
                if (Optional)
                {
                    tt.Insert(0, new Destination() { Name = Language.Get("Lang.None") });
                }
                return tt;
            }
        }
        #endregion
        #region 业务
        /// <summary>
        /// 订单跟踪状态
        /// </summary>
        public List<StringEntry> TrackingConfig
        {
            // Ignores Cache and DataCache, and runs the query against T_TRACKING_CONFIG on every
            // read. The result always starts with the empty entry, whatever Optional is.
            get
            {
                string tc = @"select t.code,t.name from T_TRACKING_CONFIG t";
                DataTable data = DataRequest.Query(tc);
                // One extra slot is reserved for the empty entry, so row i lands at index i + 1.
                // For example, 4 rows give an array of 5.
                var trackingConfig = new StringEntry[data.Rows.Count + 1];
                // The empty entry carries an empty string as its Value, not null. A caller
                // checking for no selection must test for the empty string.
                trackingConfig[0] = new StringEntry() { Value = "", Name = Language.Get("Lang.None") };
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    string value = Converter.Convert<string>(data.Rows[i]["CODE"]);

                    string name = Converter.Convert<string>(data.Rows[i]["NAME"]);
                    trackingConfig[i + 1] = new StringEntry() { Value = value, Name = name };

                }
                return trackingConfig.ToList();
            }
        }

        /// <summary>
        /// 动作
        /// </summary>
        public List<StringEntry> Action
        {
            // Returns a fixed list of six actions, whose Values are constant codes and whose Names
            // come from Language.Get. Cache and Optional are not used, and no empty entry is
            // added.
            get
            {
                List<StringEntry> Action = new List<StringEntry>();
                Action.Add(new StringEntry("INBOUND", Language.Get("Lang.CheckIn")));
                Action.Add(new StringEntry("OUTBOUND", Language.Get("Lang.CheckOut")));
                Action.Add(new StringEntry("SEND", Language.Get("Lang.SiteSending")));
                Action.Add(new StringEntry("RECEIVE", Language.Get("Lang.SiteReceiving")));
                Action.Add(new StringEntry("INTERCEPT", Language.Get("Lang.OrderIntercept")));
                Action.Add(new StringEntry("UNPAID", Language.Get("Lang.Arrears")));
                return Action;
            }
        }

        /// <summary>
        /// Uses the same cache-then-loader path as the other members, but the copy and the empty
        /// row are added on every read, whether or not Optional is set.
        /// </summary>
        public DataTable OrderTracks
        {
            get
            {
                DataTable data = null;
                if (Cache)
                    data = DataCache.OrderTrack;
                if (data == null)
                    data = DataCache.LoadOrderTrack();


                // 插入 <空>配置
                data = data.Copy();
                // Only NAME is set on the empty row, so the table must have a NAME column or the
                // assignment throws.
                DataRow newRow = data.NewRow();
                newRow["NAME"] = Language.Get("Lang.None");
                data.Rows.InsertAt(newRow, 0);
                return data;
            }
        }

        /// <summary>
        /// Queries the tracking configuration directly on every read and ignores Cache and
        /// Optional. The list holds no empty entry.
        /// </summary>
        public List<OrderTrack> OrderTracksList
        {


            get
            {
                // The rows are ordered by create_date descending, so the most recently created
                // configuration comes first.
                string sql = @"  select t.id, t.code, t.name, t.alias, t.tracking_status
                                  from t_tracking_config t
                                 where 1 = 1
                                 order by t.create_date desc";
                var data = DataRequest.Query(sql);
                var orders = new OrderTrack[data.Rows.Count];
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    // The OrderTrack constructor receives the values in this order: id, code,
                    // name, alias and tracking status. ID and TRACKING_STATUS are both read as
                    // nullable ints.
                    orders[i] = new OrderTrack(Converter.Convert<int?>(data.Rows[i]["ID"]),  
                         Converter.Convert<string>(data.Rows[i]["CODE"]),
                         Converter.Convert<string>(data.Rows[i]["NAME"]),
                         Converter.Convert<string>(data.Rows[i]["ALIAS"]), Converter.Convert<int?>(data.Rows[i]["TRACKING_STATUS"]));
                }

                // The array is turned into a list with no entry added, so the list's count equals
                // the number of rows the query returned.
                var clt =  orders .ToList();    
               

                return clt;
            }
          
        }


        #endregion       
    }
}
