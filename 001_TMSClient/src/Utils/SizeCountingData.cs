namespace TMS.Client.Utils
{
   /// <summary>
    /// 量方机数据
    /// </summary>
    public class SizeCountingData
    {
        /// <summary>
        /// 所测物体条码
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        public decimal? Weight { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public decimal? Length { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public decimal? Width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public decimal? Height { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string Image { get; set; }
    }
}
