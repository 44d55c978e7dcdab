using System.Collections.Generic;
using Newtonsoft.Json;

namespace TMS.Core.Utility
{
    /// <summary>
    /// Json 反序列化帮助类
    /// </summary>
    public static class JsonUtils
    {
        /// <summary>
        /// 将 Json 字符串反序列化为对象
        /// </summary>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 将 Json 数组字符串反序列化为对象列表
        /// </summary>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }
    }
}
