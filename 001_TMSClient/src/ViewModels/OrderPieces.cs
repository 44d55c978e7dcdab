/*
 * Size and weight of one order piece, listed in OrderUpdateParam.orderPiecesList.
 */
namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 订单的一件: 尺寸和重量
    /// </summary>
    public class OrderPieces
    {
        /// <summary>
        /// A plain int: unset, it is 0, not null.
        /// </summary>
        public int orderId;
        public decimal? length;
        public decimal? width;
        public decimal? height;
        public decimal? scaleWeight;
        public decimal? volumetricWeight;
        public decimal? weight;
        public string volumetricWeightDescription;
        public string memo;
    }
}
