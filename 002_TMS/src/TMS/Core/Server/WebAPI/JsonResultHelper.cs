namespace TMS.Core.Server.WebAPI
{
    /// <summary>
    /// 生成 Web API 统一返回结果
    /// </summary>
    public static class JsonResultHelper
    {
        public const string SuccessCode = "0";
        public const string FailureCode = "-1";

        public static JsonResultData GetSuccessResult(string message, object data = null)
        {
            return new JsonResultData { Code = SuccessCode, Message = message, Data = data };
        }

        public static JsonResultData GetFailureResult(string message)
        {
            return new JsonResultData { Code = FailureCode, Message = message };
        }
    }
}
