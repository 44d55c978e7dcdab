namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 短信充值记录 (table Sys_SMSPay). OrderNo is the Alipay out_trade_no; IsPay turns 1 once the
    /// payment notice has credited the messages to Sys_SMSCount.
    /// </summary>
    public class Sys_SMSPay
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 购买条数
        /// </summary>
        public Nullable<int> Count { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public Nullable<decimal> Price { get; set; }

        /// <summary>
        /// 总价
        /// </summary>
        public Nullable<decimal> TotalPrice { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 购买日期
        /// </summary>
        public Nullable<System.DateTime> BuyDate { get; set; }

        /// <summary>
        /// 购买方式
        /// </summary>
        public string BuyMethod { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMethod { get; set; }

        /// <summary>
        /// 是否已支付（0 否、1 是）
        /// </summary>
        public Nullable<int> IsPay { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public Nullable<decimal> PayMoney { get; set; }

        /// <summary>
        /// 支付日期
        /// </summary>
        public Nullable<System.DateTime> PayDate { get; set; }

        /// <summary>
        /// 是否开发票（0 否、1 是）
        /// </summary>
        public Nullable<int> HasInvoice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Nullable<int> Status { get; set; }

        /// <summary>
        /// 所有者（公司Id）
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public Nullable<System.DateTime> CreatedDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
