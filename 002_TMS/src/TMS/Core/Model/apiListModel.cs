/*
 * Provides plain result envelopes that pair a code and a message with a payload. They differ only
 * in how the payload is held: a list of objects, a single object, a DataTable or a JObject. None
 * of them fill or check their values, so callers set all three properties.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;

namespace TMS.Core.Model
{
    //非泛型接口模型
    public class apiListModel
    {
        private string _code;
        private string _message;
        private IList<object> _data;

        public string code { get => _code; set => _code = value; }
        public string message { get => _message; set => _message = value; }
        /// <summary>
        /// The non-generic list envelope names its payload data, while apiListModel&lt;T&gt; names
        /// it datas, so code that reads one cannot read the other through the same property name.
        /// </summary>
        public IList<object> data { get => _data; set => _data = value; }
    }

    //泛型单件接口模型
    public class apiModel<T>
    {
        private string _code;
        private string _message;
        private object _data;

        public string code { get => _code; set => _code = value; }
        public string message { get => _message; set => _message = value; }
        /// <summary>
        /// The payload is typed object, so any value may be assigned and readers must cast it back.
        /// </summary>
        public object data { get => _data; set => _data = value; }

    }

    //泛型多件接口模型
    public class apiListModel<T>
    {
        private string _code;
        private string _message;
        private IList<object> _datas;

        public string code { get => _code; set => _code = value; }
        public string message { get => _message; set => _message = value; }
        public IList<object> datas { get => _datas; set => _datas = value; }
    }


    //接口数据返回模型
    public class apiListDataTableModel
    {
        private string _code;
        private string _message;
        private DataTable _datas;

        public string code { get => _code; set => _code = value; }
        public string message { get => _message; set => _message = value; }
        public DataTable datas { get => _datas; set => _datas = value; }
    }


    //接口数据返回模型
    public class apiListJObjectModel
    {
        private string _code;
        private string _message;
        private JObject _datas;

        public string code { get => _code; set => _code = value; }
        public string message { get => _message; set => _message = value; }
        public JObject datas { get => _datas; set => _datas = value; }
    }
}
