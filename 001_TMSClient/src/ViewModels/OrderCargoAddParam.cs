/*
 * Holds one cargo line for a batch cargo add; every field is nullable or a string, so any value
 * the caller leaves unset stays null.
 */
namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 批量新增货物 (/order/addBatchCargo) 的一项
    /// </summary>
    public class OrderCargoAddParam
    {
        public int? orderId;
        public string name;
        public string alias;
        public string hsCode;
        public string sku;
        public decimal? declareValue;
        public decimal? weight;
        public int? quantity;
        public string url;
        public string memo;
        public string unit;
        public string attribute;
    }
}
