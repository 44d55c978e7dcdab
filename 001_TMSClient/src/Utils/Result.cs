/*
 * Newtonsoft envelope that DataRequest.Post<T> deserializes replies into, mapping the lowercase
 * status, data and message keys.
 */
using Newtonsoft.Json;

namespace TMS.Client.Utils
{
    public class Result<T>
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
