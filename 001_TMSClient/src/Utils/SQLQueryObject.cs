/*
 * Body of "/data" requests: the SQL text and its arguments, serialized by Query and QueryList.
 */
using System.Runtime.Serialization;

namespace TMS.Client.Utils
{
    [DataContract]
    class SQLQueryObject
    {
        [DataMember]
        public string sql { get; set; }
        [DataMember]
        public object[] args { get; set; }
    }
}
