/*
 * Holds a response envelope of a string code, a message and a data payload, each a plain property
 * over its own backing field.
 */
using System.CodeDom;

namespace TMS.Core.Model
{
    public class ApiModel<T>
    {
        //状态码
        private string _code;

        //状态消息
        private string _message;

        //携带的数据
        private object _data;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Data is typed object, so readers must cast the payload back to the type that was stored.
        /// </summary>
        public object data
        {
            get { return _data; }
            set { _data = value; }
        }

    }
}
