using System;
using System.Windows;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 资源工具类
    /// </summary>
    public class ResourceUtils
    {
        /// <summary>
        /// 获取状态文本
        /// </summary>
        /// <param name="type">状态分类描述</param>
        /// <param name="value">状态值</param>
        /// <returns></returns>
        public static string Status(string type, object value)
        {
            // Looks up a "Lang.Status.{type}.{value}" resource; FindResource throws if the key is
            // not defined.
            if (value != null && !value.Equals(System.DBNull.Value))
                return Application.Current.FindResource("Lang.Status." + type + "." + value) as string;
            // Null and DBNull are returned as null.
            return value as string;
        }

        /// <summary>
        /// 获取枚举类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Enum(string type, object value)
        {
            // Same lookup under the "Lang.Enum." prefix.
            if (value != null && !value.Equals(System.DBNull.Value))
                return Application.Current.FindResource("Lang.Enum." + type + "." + value) as string;
            return value as string;
        }

        /// <summary>
        /// 获取数据源文本: 系统账户 (t_fund_account 的 Id) 对应的银行名称
        /// </summary>
        /// <param name="provider">动态数据</param>
        /// <param name="value">账户 Id</param>
        /// <returns></returns>
        public static string DataSource(TMS.Client.Data.DynamicDataProvider provider, object value)
        {
            if (value == null || value.Equals(System.DBNull.Value) || string.IsNullOrEmpty(value.ToString()))
                return value as string;
            return DataRequest.QueryOne<string>("select t.bank_name from t_fund_account t where t.id = ?", new object[] { value });
        }
    }
}
