namespace TMS.Client.Models
{
    /// <summary>
    /// 配置项: 键, 值和显示名称
    /// </summary>
    public class KeyValueEntry
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Name { get; set; }
    }
}
