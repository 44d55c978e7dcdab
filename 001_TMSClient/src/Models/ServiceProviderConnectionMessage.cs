/*
 * Pairs a connection type's name with its parameter list, each parameter being a StringEntry of
 * value and display name.
 */
using System.Collections.Generic;

namespace TMS.Client.Models
{
    /// <summary>
    /// 服务商对接方式: 名称和对接所需的参数 (服务方式的配置按参数名保存)
    /// </summary>
    public class ServiceProviderConnectionMessage
    {
        public string Name { get; set; }

        public List<StringEntry> PropertyList { get; set; }
    }
}
