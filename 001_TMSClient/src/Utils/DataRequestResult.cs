/*
 * Envelope for "/data" replies. The DataContract names map the lowercase status, data and message
 * keys, and DataRequest compares Status with SUCCESS and throws Message otherwise.
 */
using System.Runtime.Serialization;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 请求返回的结果
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract]
    public class DataRequestResult<T>
    {
        public const string SUCCESS = "success";
        public const string ERROR = "error";

        [DataMember(Name = "status")]
        public string Status { get; set; }
        [DataMember(Name = "data")]
        public T Data { get; set; }
        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
