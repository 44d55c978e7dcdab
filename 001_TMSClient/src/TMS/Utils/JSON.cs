/*
 * Converts objects to and from JSON strings with DataContractJsonSerializer, writing dates as
 * "yyyy-MM-dd HH:mm:ss". Both methods go through a MemoryStream holding UTF-8 bytes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;

namespace TMS.Utils
{
    class JSON
    {

        public static string Serialize<T>(T obj)
        {
            var setting = new DataContractJsonSerializerSettings();
            setting.DateTimeFormat = new System.Runtime.Serialization.DateTimeFormat("yyyy-MM-dd HH:mm:ss");
            // Uses the runtime type of obj rather than T, so a derived instance is written with
            // its own data members, and a null obj throws here.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType(), setting);
            MemoryStream ms = new MemoryStream();
            serializer.WriteObject(ms, obj);
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return jsonString;
        }


        public static T Deserialize<T>(string json)
        {
            var setting = new DataContractJsonSerializerSettings();
            setting.DateTimeFormat = new System.Runtime.Serialization.DateTimeFormat("yyyy-MM-dd HH:mm:ss");
            // Reads by the declared T, and the result is cast to T.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T), setting);
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json));
            T res = (T)serializer.ReadObject(ms);
            ms.Close();
            return res;
        }
    }
}
