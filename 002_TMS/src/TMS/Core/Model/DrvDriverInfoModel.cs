/*
 * Maps rows of the Drv_DriverInfo table through NHibernate mapping attributes, each property bound
 * to the column of the same name. A row ties one vehicle, given by plate number, type and chassis
 * number, and its owner's name and two phone numbers to one driver's licence and qualification
 * details. Licence numbers, phone numbers and driving permissions are free strings, so no format
 * is enforced at this level.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// The database identity column supplies Id on insert, so it stays 0 on an unsaved instance.
    /// Every date is DateTime?, so a NULL column reads back as null rather than DateTime.MinValue,
    /// and code that compares dates must handle null first. Each validity period is stored as
    /// separate start and end columns, and the class checks neither that start precedes end nor
    /// that end is still in the future. For example, a licence ending yesterday loads exactly like
    /// a valid one, so expiry checks belong to the code that uses this model. Members are virtual
    /// to let NHibernate proxy them.
    /// </summary>
    [Class(Table = "Drv_DriverInfo")]
    public class DrvDriverInfoModel : BaseModel
    {
        /// <summary>
        /// 客户序号
        /// </summary>
        [Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 被挂靠人姓名
        /// </summary>
        [Property(Column = "CheZhuName")] 
        public virtual string CheZhuName { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [Property(Column = "VehicleNumber")] 
        public virtual string VehicleNumber { get; set; }

        /// <summary>
        /// 法人联系方式
        /// </summary>
        [Property(Column = "CheZhuPhone1")] 
        public virtual string CheZhuPhone1 { get; set; }

        /// <summary>
        /// 商务联系方式
        /// </summary>
        [Property(Column = "CheZhuPhone2")] 
        public virtual string CheZhuPhone2 { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [Property(Column = "VehicleType")] 
        public virtual string VehicleType { get; set; }

        /// <summary>
        /// 底盘号
        /// </summary>
        [Property(Column = "ChassisNo")] 
        public virtual string ChassisNo { get; set; }

        /// <summary>
        /// 驾驶证号
        /// </summary>
        [Property(Column = "DriverLicenseNo")] 
        public virtual string DriverLicenseNo { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [Property(Column = "DriverName")] 
        public virtual string DriverName { get; set; }

        /// <summary>
        /// 驾驶员手机号
        /// </summary>
        [Property(Column = "DriverPhone1")] 
        public virtual string DriverPhone1 { get; set; }

        /// <summary>
        /// 驾驶员其他联系方式
        /// </summary>
        [Property(Column = "DriverPhone2")] 
        public virtual string DriverPhone2 { get; set; }

        /// <summary>
        /// 初次领证日期
        /// </summary>
        [Property(Column = "FirstLicensingDate")] 
        public virtual DateTime? FirstLicensingDate { get; set; }

        /// <summary>
        /// 准驾车型
        /// </summary>
        [Property(Column = "PermissionToDrive")] 
        public virtual string PermissionToDrive { get; set; }

        /// <summary>
        /// 驾驶证有效期起始
        /// </summary>
        [Property(Column = "DriverLicenseValidDateStart")] 
        public virtual DateTime? DriverLicenseValidDateStart { get; set; }

        /// <summary>
        /// 驾驶证有效期结束
        /// </summary>
        [Property(Column = "DriverLicenseValidDateEnd")] 
        public virtual DateTime? DriverLicenseValidDateEnd { get; set; }

        /// <summary>
        /// 从业资格证号
        /// </summary>
        [Property(Column = "DocumentNo")] 
        public virtual string DocumentNo { get; set; }

        /// <summary>
        /// 上岗证
        /// </summary>
        [Property(Column = "QualificationNo")] 
        public virtual string QualificationNo { get; set; }

        /// <summary>
        /// 从业资格证类型
        /// </summary>
        [Property(Column = "QualificationType")] 
        public virtual string QualificationType { get; set; }

        /// <summary>
        /// 从业资格证初次领照日期
        /// </summary>
        [Property(Column = "QualificationFirstLicenseDate")] 
        public virtual DateTime? QualificationFirstLicenseDate { get; set; }

        /// <summary>
        /// 从业资格证有效期起始
        /// </summary>
        [Property(Column = "QualificationDateStart")] 
        public virtual DateTime? QualificationDateStart { get; set; }

        /// <summary>
        /// 从业资格证有效期结束
        /// </summary>
        [Property(Column = "QualificationDateEnd")] 
        public virtual DateTime? QualificationDateEnd { get; set; }

    }
}
