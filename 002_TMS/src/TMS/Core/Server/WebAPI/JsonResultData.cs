namespace TMS.Core.Server.WebAPI
{
    /// <summary>
    /// Web API 统一返回结果: Code "0" 表示成功, 其它表示失败
    /// </summary>
    public class JsonResultData
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }
    }
}
