namespace TMS.Client.Models
{
    /// <summary>
    /// 录入方式 (可组合): 运单号, 转单号
    /// </summary>
    public enum InputTypeEnum
    {
        WAYBILL_NUM = 1,
        TRANSFER_NUM = 2
    }
}
