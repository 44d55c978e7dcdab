using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// This model carries no mapping attributes and is not a database entity. Every value is
    /// nullable, so a missing reading stays null instead of 0; a null Speed does not mean a stopped
    /// vehicle. CarStatus (1 to 4), AccOpen and IsOnline (0 or 1) are ints, and Direction holds a
    /// code whose text sits in DirectionText.
    /// </summary>
    public class CarGPSModel
    {
        /// <summary>
        ///CarID
        /// </summary>
        public int? CarID { get; set; }

        /// <summary>
        ///车牌号
        /// </summary>
        public string PlateNo { get; set; }

        /// <summary>
        ///车辆状态（1.位于公里外 2.位于园区内 3.发车中4.位于{地名}外）
        /// </summary>
        public int? CarStatus { get; set; }

        /// <summary>
        ///车型
        /// </summary>
        public int? CarType { get; set; }

        /// <summary>
        ///车主身份证号
        /// </summary>
        public string OwnerIDCard { get; set; }

        /// <summary>
        ///GPS时间
		///GPS最新消息时间
        /// </summary>
        public DateTime? GpsTime { get; set; }

        /// <summary>
        ///经度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        ///纬度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        ///高度
        /// </summary>
        public double? Height { get; set; }

        /// <summary>
        ///速度
        /// </summary>
        public int? Speed { get; set; }

        /// <summary>
        ///方向（字典翻译）
        /// </summary>
        public int? Direction { get; set; }

        /// <summary>
        ///里程
        /// </summary>
        public double? Kilometer { get; set; }

        /// <summary>
        ///油量
        /// </summary>
        public double? OilLiter { get; set; }

        /// <summary>
        ///当前驾驶速度最大值
        /// </summary>
        public int? DrivingSpeed { get; set; }

        /// <summary>
        ///ACC是否开启（0.关闭，1.开启）
        /// </summary>
        public int? AccOpen { get; set; }

        /// <summary>
        ///地图地址
        /// </summary>
        public string MapAddress { get; set; }

        /// <summary>
        ///状态描述
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        ///报警描述
        /// </summary>
        public string AlarmText { get; set; }

        /// <summary>
        ///是否在线（0：不在线  1：在线）
        /// </summary>
        public int? IsOnline { get; set; }

        /// <summary>
        ///车队名称（车辆所属车队名称）
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        ///方向描述
        /// </summary>
        public string DirectionText { get; set; }
    }
}
