/*
 * A flat data shape for a vehicle as sent to the phone client, joining basic vehicle data with
 * title-deed data.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// 手机端车辆信息 (车辆基本信息 + 产权证信息)
    /// </summary>
    public class VehServerModel
    {
        public string Id { get; set; }
        public string VehicleNumber { get; set; }
        public string VehicleType { get; set; }
        public string BrandType { get; set; }
        public string CompanyId { get; set; }
        public string CheZhuName { get; set; }
        public string CheZhuPhone { get; set; }
        public string CheZhuAddress { get; set; }
        public string CheZhuCardNum { get; set; }
        public string LianXiPhone { get; set; }
        public string ChanQuanNum { get; set; }
        public string CheJiaNumber { get; set; }
        public string EngineNumber { get; set; }
        public string Zhongzhiliang { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// LastUpdateTime is carried as text, not as a DateTime, so its format is whatever the
        /// sender wrote.
        /// </summary>
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// LossSign and IsDelete are plain ints rather than bools, so callers compare their values
        /// directly.
        /// </summary>
        public int LossSign { get; set; }
        public int IsDelete { get; set; }
    }
}
