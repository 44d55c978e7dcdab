using System;

namespace TMS.Core.Common
{
    /// <summary>
    /// Record for one operating-licence handling. Here VehName and VehPhone hold the business staff
    /// member, not the inspection submitter as in CheckResultModel. VehCheckDate is the only date,
    /// means the handling time, and may be null.
    /// </summary>
    public class OperationResultModel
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
        /// 业务人员
        /// </summary>
        public string VehName { get; set; }
        /// <summary>
        /// 业务人员电话
        /// </summary>
        public string VehPhone { get; set; }
        /// <summary>
        /// 业务人员地址
        /// </summary>
        public string VehAddress { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string VehType { get; set; }
        /// <summary>
        /// 车籍
        /// </summary>
        public string VehQuality { get; set; }
        /// <summary>
        /// 车辆运营证号
        /// </summary>
        public string VehOperationNumber { get; set; }
        /// <summary>
        /// 车辆运营证号
        /// </summary>
        public string VehRunLicence { get; set; }
        /// <summary>
        /// 办理时间
        /// </summary>
        public DateTime? VehCheckDate { get; set; }
        /// <summary>
        /// 办理状态
        /// </summary>
        public string VehStatus { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }
    }
}
