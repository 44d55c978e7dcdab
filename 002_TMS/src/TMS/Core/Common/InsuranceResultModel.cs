using System;

namespace TMS.Core.Common
{
    /// <summary>
    /// Record for one insurance renewal. The TFI and BI groups each hold a company, an end date and
    /// a sign time. Those dates are strings, so comparing or sorting them is textual. Only
    /// CheckDate is a nullable DateTime.
    /// </summary>
    public class InsuranceResultModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehNum { get; set; }
        /// <summary>
        /// 送检人
        /// </summary>
        public string VehName { get; set; }
        /// <summary>
        /// 送检人联系方式
        /// </summary>
        public string VehPhone { get; set; }
        /// <summary>
        /// 交强险公司
        /// </summary>
        public string TFICompany { get; set; }
        /// <summary>
        /// 交强险结束时间
        /// </summary>
        public System.DateTime? TFIEndDate { get; set; }
        /// <summary>
        /// 交强险签收时间
        /// </summary>
        public string TFISign { get; set; }


        /// <summary>
        /// 商业险公司
        /// </summary>
        public string BICompany { get; set; }
        /// <summary>
        /// 商业险结束时间
        /// </summary>
        public System.DateTime? BIEndDate { get; set; }
        /// <summary>
        /// 商业险签收时间
        /// </summary>
        public string BISign { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? CheckDate { get; set; }
    }
}
