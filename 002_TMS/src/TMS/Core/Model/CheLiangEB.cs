/*
 * Holds one CheLiangEB record as five plain properties, each reading and writing its own private
 * backing field with no checks, conversion or side effects.
 */
namespace TMS.Core.Model
{
    public class CheLiangEB
    {
        /// <summary>
        /// CheLiang_EB 车辆EB实体
        /// </summary>
        private string _WeiHuDH;
        public string WeiHuDH
        {
            get { return _WeiHuDH; }
            // Any string, including null or empty, is stored and returned as given.
            set { _WeiHuDH = value; }
        }
        private string _WeiHuDW;
        public string WeiHuDW
        {
            get { return _WeiHuDW; }
            set { _WeiHuDW = value; }
        }
        /// <summary>
        /// Left unset, WeiHuRQ stays at DateTime.MinValue, the default of the value type.
        /// </summary>
        private System.DateTime _WeiHuRQ;
        public System.DateTime WeiHuRQ
        {
            get { return _WeiHuRQ; }
            set { _WeiHuRQ = value; }
        }
        private string _CheckFlag;
        public string CheckFlag
        {
            get { return _CheckFlag; }
            set { _CheckFlag = value; }
        }
        private string _BeiZhu;
        public string BeiZhu
        {
            get { return _BeiZhu; }
            set { _BeiZhu = value; }
        }
    }
}
