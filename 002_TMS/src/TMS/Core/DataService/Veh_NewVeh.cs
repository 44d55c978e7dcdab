namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 新车挂牌 (table Veh_NewVeh): a new vehicle paid for before it has a plate. ReceiptNum links it to
    /// its Veh_IncomeFee rows (their ReceiptNumber); VehNum is filled in when the plate is known.
    /// </summary>
    public class Veh_NewVeh
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehNum { get; set; }

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string OwnName { get; set; }

        /// <summary>
        /// 收据编号
        /// </summary>
        public string ReceiptNum { get; set; }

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
