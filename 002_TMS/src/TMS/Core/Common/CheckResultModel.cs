using System;

namespace TMS.Core.Common
{
    /// <summary>
    /// Record for one inspection submission. Both dates are nullable, so a row may carry neither
    /// time and any formatting must handle null. VehCheckDate is when the vehicle was sent for
    /// inspection and CheckDate is when staff recorded the operation, so the two can differ.
    /// </summary>
    public class CheckResultModel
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
        /// 业务类型
        /// </summary>
        public string Process { get; set; }
        /// <summary>
        /// 送检人联系方式
        /// </summary>
        public string VehPhone { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string VehType { get; set; }


        /// <summary>
        /// vehx
        /// </summary>
        public string Vehx { get; set; }
        /// <summary>
        /// VehCJ
        /// </summary>
        public string VehCJ { get; set; }
        /// <summary>
        /// VehFDJ
        /// </summary>
        public string VehFDJ { get; set; }
        /// <summary>
        /// TotalZ
        /// </summary>
        public string TotalZ { get; set; }
        /// <summary>
        /// 送检时间
        /// </summary>
        public DateTime? VehCheckDate { get; set; }
        /// <summary>
        /// 送检状态
        /// </summary>
        public string VehStatus { get; set; }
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
