/*
 * Named integer codes for status and bill-type columns; each member's number is the value stored
 * in its column, so renumbering a member changes which existing rows it matches.
 */
namespace TMS.Core.DataService
{
    /// <summary>记录状态</summary>
    public enum StatusEnum
    {
        IsInvalid = 0,
        IsValid = 1
    }

    /// <summary>记录状态</summary>
    public enum StatusManage
    {
        可用 = 1
    }

    /// <summary>车辆库存状态 (VehicleInfo.Status)</summary>
    public enum StockStatus
    {
        库内车辆 = 1
    }

    /// <summary>单据类型 (ReceiptNumber.BillType)</summary>
    public enum BillTypeEnum
    {
        收款单 = 1
    }

    /// <summary>单据类型 (ReceiptNumber.BillType)</summary>
    public enum BillType
    {
        Arrear = 3
    }
}
