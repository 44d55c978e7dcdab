/*
 * Caches lookup tables in static properties; most are queried by SQL through DataRequest. Each
 * LoadXxx runs its query, stores the result in its property and returns it, and a failed query
 * throws and leaves the old value in place. Load runs every loader in a fixed order on one
 * background thread, reporting Start, then Success or Failed, then Finish for each through the
 * handler captured when Load was called. A loader that fails does not stop the loaders after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.Data
{
    /// <summary>
    /// 下拉数据缓存: LoadXxx 查询并缓存, Load 在后台依次重新加载全部并通过 LogHandler 报告进度
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// Each property stays null until its loader first succeeds; Load's background thread and
        /// direct LoadXxx calls both set them.
        /// </summary>
        public static DataTable ExpressModel { get; private set; }
        public static DataTable Role { get; private set; }
        public static DataTable Organization { get; private set; }
        public static DataTable ServiceProvider { get; private set; }
        public static DataTable ServiceType { get; private set; }
        public static DataTable SortingRule { get; private set; }
        public static DataTable Price { get; private set; }
        public static DataTable Currency { get; private set; }
        public static DataTable Schedule { get; private set; }
        public static DataTable User { get; private set; }
        public static DataTable Client { get; private set; }
        /// <summary>
        /// Filled from a JSON web request rather than SQL; it becomes an empty list when the server
        /// returns no data.
        /// </summary>
        public static List<ServiceProviderConnectionMessage> ConnectedServiceProvider { get; private set; }
        public static DataTable ConnectedTrackNetwrok { get; private set; }
        public static DataTable Destination { get; private set; }
        public static DataTable OrderTrack { get; private set; }

        /// <summary>
        /// 加载进度回调
        /// </summary>
        public static Action<LoadingEvent> LogHandler { get; set; }

        /// <summary>
        /// 后台重新加载全部缓存
        /// </summary>
        public static void Load()
        {
            // The list fixes the load order; each key is the localized name from Language.TryGet
            // and becomes the Id of every LoadingEvent for that item.
            var items = new List<KeyValuePair<string, Action>>
            {
                Item("Lang.ExpressModel", () => LoadExpressModel()),
                Item("Lang.Role", () => LoadRole(null)),
                Item("Lang.Organization", () => LoadOrganization(null)),
                Item("Lang.ServiceProvider", () => LoadServiceProvider(null)),
                Item("Lang.ServiceType", () => LoadServiceType(null)),
                Item("Lang.SortingRule", () => LoadSortingRule(null)),
                Item("Lang.Price", () => LoadPrice(null)),
                Item("Lang.Currency", () => LoadCurrency(null)),
                Item("Lang.Schedule", () => LoadSchedule(null)),
                Item("Lang.User", () => LoadUser(null)),
                Item("Lang.Client", () => LoadClient(null)),
                Item("Lang.ConnectedServiceProvider", () => LoadConnectedServiceProvider()),
                Item("Lang.TrackingNetwork", () => LoadConnectedTrackNetwrok()),
                Item("Lang.Des", () => LoadDestination()),
                Item("Lang.OrderTrack", () => LoadOrderTrack()),
            };
            // Captured before the thread starts, so the whole run reports to one handler even if
            // LogHandler is replaced meanwhile.
            var handler = LogHandler;
            // IsBackground lets the process exit without waiting for loading to finish.
            new Thread(() =>
            {
                foreach (var item in items)
                {
                    Report(handler, LoadingEvent.LoadingEventType.Start, item.Key, null);
                    // A loader that throws is reported as Failed with the exception message and
                    // the loop goes on to the next item; Finish is sent in both cases.
                    try
                    {
                        item.Value();
                        Report(handler, LoadingEvent.LoadingEventType.Success, item.Key, null);
                    }
                    catch (Exception ex)
                    {
                        Report(handler, LoadingEvent.LoadingEventType.Failed, item.Key, ex.Message);
                    }
                    Report(handler, LoadingEvent.LoadingEventType.Finish, item.Key, null);
                }
            }) { IsBackground = true }.Start();
        }

        private static KeyValuePair<string, Action> Item(string key, Action load)
        {
            return new KeyValuePair<string, Action>(Language.TryGet(key), load);
        }

        private static void Report(Action<LoadingEvent> handler, LoadingEvent.LoadingEventType type, string id, string message)
        {
            // Does nothing when no handler was set, so Load also works without one.
            if (handler != null)
            {
                handler(new LoadingEvent() { Type = type, Id = id, Message = message });
            }
        }

        /// <summary>
        /// 查询; 查询失败 (DataRequest 已提示) 时抛出, 缓存保持原样
        /// </summary>
        private static DataTable Query(string sql)
        {
            // Turning a null result into an exception makes each SQL loader skip its assignment,
            // and Load then reports that item as Failed with the timeout text.
            DataTable data = DataRequest.Query(sql);
            if (data == null)
            {
                throw new Exception(Language.Get("Lang.ConnectTimeout"));
            }
            return data;
        }

        public static DataTable LoadExpressModel()
        {
            return ExpressModel = Query("select t.id, t.code, t.name from t_express_model t order by t.code");
        }

        /// <param name="where">调用方都传 null; 查询全部</param>
        public static DataTable LoadRole(string where)
        {
            // Each call adds the IsSelected column to the table this query just returned, after
            // Role already points at that table.
            Role = Query("select t.id, t.name from t_role t order by t.id");
            // 选择角色窗口按 IsSelected 勾选
            Role.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
            return Role;
        }

        public static DataTable LoadOrganization(string where)
        {
            return Organization = Query(@"select t.id, t.name, t.alias, t.type, t.address, t.contact, t.phone, t.create_user, t.create_date,
                                                 t.modify_user, t.modify_date, t.status, t.memo
                                            from t_organization t order by t.id");
        }

        public static DataTable LoadServiceProvider(string where)
        {
            return ServiceProvider = Query("select t.id, t.name, t.address, t.contact, t.phone, t.account, t.status, t.memo from t_service_provider t order by t.name");
        }

        public static DataTable LoadServiceType(string where)
        {
            return ServiceType = Query(@"select t.id, t.name, t.create_user, t.create_date, t.modify_user, t.modify_date, t.status, t.memo, t.api_code
                                           from t_service_type t order by t.name");
        }

        public static DataTable LoadSortingRule(string where)
        {
            return SortingRule = Query(@"select t.id, t.name, t.description, t.rule, t.create_user, t.create_date, t.modify_user, t.modify_date
                                           from t_sorting_rule t order by t.name");
        }

        public static DataTable LoadPrice(string where)
        {
            return Price = Query(@"select t.id, t.name, t.customs_fee, t.fuel_fee, t.discount, t.create_user, t.create_date, t.modify_user,
                                          t.modify_date, t.status, t.memo
                                     from t_price t order by t.name");
        }

        public static DataTable LoadCurrency(string where)
        {
            return Currency = Query("select t.name, t.exchange_rate from t_currency t order by t.name");
        }

        /// <summary>
        /// 配置项 (KEY, VALUE); 有 Lang.Enum.Config.{KEY} 文字的才列为排班项
        /// </summary>
        public static DataTable LoadSchedule(string where)
        {
            // The query returns every config row without filtering.
            return Schedule = Query("select t.key, t.value from t_config t order by t.key");
        }

        public static DataTable LoadUser(string where)
        {
            return User = Query("select t.id, t.account, t.name from t_user t order by t.account");
        }

        public static DataTable LoadClient(string where)
        {
            return Client = Query("select t.id, t.name, t.email, t.mobile_phone, t.manager_name, t.create_date from t_client t order by t.name");
        }

        /// <summary>
        /// 后台支持的服务商对接方式和各自的参数
        /// </summary>
        public static List<ServiceProviderConnectionMessage> LoadConnectedServiceProvider()
        {
            // Posts an empty body to the connection endpoint and expects a list of connection
            // messages back.
            var result = DataRequest.Post<List<ServiceProviderConnectionMessage>>("/serviceProvider/connection", "", 60000, false);
            // A null result throws with the timeout text and a non-SUCCESS status throws with the
            // server's Message; in both cases the property is left unchanged.
            if (result == null || result.Status != DataRequestResult<object>.SUCCESS)
            {
                throw new Exception(result == null ? Language.Get("Lang.ConnectTimeout") : result.Message);
            }
            // Null Data becomes an empty list, so a successful load never leaves the property
            // null.
            return ConnectedServiceProvider = result.Data ?? new List<ServiceProviderConnectionMessage>();
        }

        /// <summary>
        /// 已对接的轨迹网络 (NAME), 带勾选列 IsSelected
        /// </summary>
        public static DataTable LoadConnectedTrackNetwrok()
        {
            // Lists only networks with status 1.
            DataTable data = Query("select t.name from t_tracking_network t where t.status = 1 order by t.name");
            // The IsSelected column is added before the table is stored, so readers of
            // ConnectedTrackNetwrok always see that column, unlike Role, which is stored first.
            data.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
            return ConnectedTrackNetwrok = data;
        }

        public static DataTable LoadDestination()
        {
            return Destination = Query("select t.id, t.name, t.postcode_expression, t.phone_expression, t.code, t.alias from t_des t order by t.name");
        }

        public static DataTable LoadOrderTrack()
        {
            // The only list ordered newest first, by create_date descending.
            return OrderTrack = Query("select t.id, t.code, t.name, t.alias, t.tracking_status from t_tracking_config t order by t.create_date desc");
        }
    }
}
