namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 接口返回的处理结果: 结果代码, 值 (如新订单的 id) 和说明
    /// </summary>
    public class ReturnData
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string Message { get; set; }
    }
}
