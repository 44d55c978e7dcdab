namespace TMS.Core.Common
{
    /// <summary>
    /// 系统枚举
    /// </summary>
    public class TMS_Enums
    {
        /// <summary>记录状态</summary>
        public enum Status
        {
            正常 = 1
        }

        /// <summary>是否 (Sys_SMSPay.IsPay, HasInvoice)</summary>
        public enum YesNo
        {
            No = 0
        }
    }

    /// <summary>
    /// 支付结果 (在线充值订单 Sys_SMSPay.Status)
    /// </summary>
    public enum PayResult
    {
        /// <summary>等待买家付款</summary>
        WaitBuyerPay = 0
    }

    /// <summary>
    /// 启用状态: 到账后订单和短信余量记录的状态
    /// </summary>
    public enum Status
    {
        Enable = 1
    }
}
