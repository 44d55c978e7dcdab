/*
 * Plain data holder with no logic: a vehicle number, a name, a decimal amount and an optional
 * date.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// 当天入账单（车主和到付）
    /// </summary>
    public class CurDayIncomModel
    {
        public string VehicleNumber { get; set; }
        public string CheZhuName { get; set; }
        public decimal  Price { get; set; }
        /// <summary>
        /// Nullable, so an entry may carry no date.
        /// </summary>
        public System.DateTime? IncomDate { get; set; }

    }
}
