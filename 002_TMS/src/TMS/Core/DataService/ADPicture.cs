namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 广告图片 (table ADPicture), returned whole to the phone app by TMSPhoneService/GetADPicture.
    /// Only Id is read by code here; the other columns are assumed.
    /// </summary>
    public class ADPicture
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string PictureUrl { get; set; }

        /// <summary>
        /// 点击跳转地址
        /// </summary>
        public string LinkUrl { get; set; }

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
