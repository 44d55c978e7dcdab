using System;
using TMS.Core;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Drv_SuperCargoInfo
    /// </summary>
   public class Drv_SuperCargoInfo
    {
        
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// 车主姓名
        /// </summary>
        public string CheZhuName
        {
            get;
            set;
        }
        /// <summary>
        /// 车牌
        /// </summary>
        public string VehicleNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 手机1
        /// </summary>
        public string CheZhuPhone1
        {
            // Phone numbers are strings, so leading zeros and a leading plus sign are kept. No
            // format is enforced.
            get;
            set;
        }
        /// <summary>
        /// 手机2
        /// </summary>
        public string CheZhuPhone2
        {
            get;
            set;
        }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string VehicleType
        {
            get;
            set;
        }
        /// <summary>
        /// 车架号
        /// </summary>
        public string ChassisNo
        {
            get;
            set;
        }
        /// <summary>
        /// 驾驶证号
        /// </summary>
        public string DriverLicenseNo
        {
            get;
            set;
        }
        /// <summary>
        /// 押运员名字
        /// </summary>
        public string SuperCargoName
        {
            get;
            set;
        }
        /// <summary>
        /// 手机1
        /// </summary>
        public string SuperCargoPhone1
        {
            // The escort's phones are separate from the vehicle owner's CheZhuPhone1 and
            // CheZhuPhone2.
            get;
            set;
        }
        /// <summary>
        /// 手机2
        /// </summary>
        public string SuperCargoPhone2
        {
            get;
            set;
        }
        /// <summary>
        /// 首次领证日期
        /// </summary>
        public DateTime? FirstLicensingDate
        {
            get;
            set;
        }
        /// <summary>
        /// 准驾车型
        /// </summary>
        public string PermissionToDrive
        {
            get;
            set;
        }
        /// <summary>
        /// 有效期-起
        /// </summary>
        public DateTime? DriverLicenseValidDateStart
        {
            // Driver licence validity window. Both ends are optional and unvalidated, so a Start
            // after End, or only one end set, is accepted.
            get;
            set;
        }
        /// <summary>
        /// 有效期-止
        /// </summary>
        public DateTime? DriverLicenseValidDateEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string DocumentNo
        {
            get;
            set;
        }
        /// <summary>
        /// 从业资格证号
        /// </summary>
        public string QualificationNo
        {
            get;
            set;
        }
        /// <summary>
        /// 类别
        /// </summary>
        public string QualificationType
        {
            get;
            set;
        }
        /// <summary>
        /// 资格证初领日期
        /// </summary>
        public DateTime? QualificationFirstLicenseDate
        {
            get;
            set;
        }
        /// <summary>
        /// 有效期-起
        /// </summary>
        public DateTime? QualificationDateStart
        {
            // Qualification certificate window, separate from the driver licence window above.
            // Each has its own end date to check for expiry.
            get;
            set;
        }
        /// <summary>
        /// 有效期-止
        /// </summary>
        public DateTime? QualificationDateEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int? Status
        {
            get;
            set;
        }
        /// <summary>
        /// 所有者
        /// </summary>
        public string Owner
        {
            get;
            set;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateBy
        {
            // Audit names here are CreateBy, CreateDate, UpdateBy and UpdateDate, not the
            // CreatedBy and UpdatedBy form the other records use. Code shared across records has
            // to map these separately.
            get;
            set;
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateDate
        {
            get;
            set;
        }
        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdateBy
        {
            get;
            set;
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? UpdateDate
        {
            get;
            set;
        }
    }
}
