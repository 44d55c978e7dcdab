using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// One instalment row of a vehicle loan, joined with vehicle, owner and loan terms that repeat
    /// on every row of the same loan.
    /// </summary>
    public class VehConsumerCreditDetailModel
    {
        /// <summary>
        /// 运营车辆信息
        /// </summary>
        public string VehicleNumber { get; set; }
        /// <summary>
        /// 车主姓名
        /// </summary>
        public string CheZhuName { get; set; }
        /// <summary>
        /// 车主电话
        /// </summary>
        public string ChezhuPhone1 { get; set; }
        /// <summary>
        /// 新车指市场指导价
        /// </summary>
        public decimal? VehNewPrice { get; set; }
        /// <summary>
        /// 购买时间
        /// </summary>
        public DateTime? VehPayDate { get; set; }
        /// <summary>
        /// 贷款费率
        /// </summary>
        public string LoanRadio { get; set; }
        /// <summary>
        /// 首付比率
        /// </summary>
        public string FirstRadio { get; set; }
        /// <summary>
        /// 贷款年数
        /// </summary>
        public string LoanYear { get; set; }
        /// <summary>
        /// 贷款年利率
        /// </summary>
        public string YearRate { get; set; }
        /// <summary>
        /// 每月还款金额
        /// </summary>
        public decimal? MonthRePay { get; set; }
        /// <summary>
        /// 年还款费用
        /// </summary>
        public string YearTotal { get; set; }
        /// <summary>
        /// 还款账户
        /// </summary>
        public string RepayAccount { get; set; }
        /// <summary>
        /// 开户银行
        /// </summary>
        public string OwnerBank { get; set; }


        /// <summary>
        /// 借款合同文件
        /// </summary>
        public string DebtAgreement { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 贷款申请ID
        /// </summary>
        public long? veh_ConsumerCreditId { get; set; }
        /// <summary>
        /// 还款序号
        /// </summary>
        public int? xh { get; set; }
        /// <summary>
        /// 本期还款额
        /// </summary>
        public decimal? capital { get; set; }
        /// <summary>
        /// 月利息
        /// </summary>
        public decimal? interest { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public decimal? balance { get; set; }
        /// <summary>
        /// 应还费用
        /// </summary>
        public decimal? payfee { get; set; }
        /// <summary>
        /// 实还费用
        /// </summary>
        public decimal? payfeeTotal { get; set; }
        /// <summary>
        /// 还款日期
        /// </summary>
        public DateTime? payDate { get; set; }
        /// <summary>
        /// 所属
        /// </summary>
        public string owner { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int? status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }
}
