/*
 * JSON shape of a table result. Each row in Data holds its values in the same order as ColumnMeta,
 * and DataMember names map the JSON keys to these properties.
 */
using System.Runtime.Serialization;

namespace TMS.Client.Utils
{
    /// <summary>
    /// /data 返回的表: 列信息和按行排列的值
    /// </summary>
    [DataContract]
    public class JSONTable
    {
        [DataMember(Name = "columnMeta")]
        public ColumnMeta[] ColumnMeta { get; set; }

        [DataMember(Name = "data")]
        public object[][] Data { get; set; }
    }

    /// <summary>
    /// 列信息: 列名, Java 类型名和列序号 (从 1 开始)
    /// </summary>
    [DataContract]
    public class ColumnMeta
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "javaType")]
        public string JavaType { get; set; }

        [DataMember(Name = "idx")]
        public int Idx { get; set; }
    }
}
