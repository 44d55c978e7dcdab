/*
 * A value and display-name pair. The parameterless constructor leaves both null for later setting
 * by property; the other constructor sets both.
 */
namespace TMS.Client.Models
{
    /// <summary>
    /// 下拉项: 值和显示名称
    /// </summary>
    public class StringEntry
    {
        public StringEntry()
        {
        }

        public StringEntry(string value, string name)
        {
            Value = value;
            Name = name;
        }

        public string Value { get; set; }

        public string Name { get; set; }
    }
}
