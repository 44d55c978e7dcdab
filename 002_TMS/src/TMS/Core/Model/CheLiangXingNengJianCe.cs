/*
 * Holds one CheLiangXingNengJianCe record as six get/set properties backed by private fields;
 * nothing is validated or derived, so callers own each value's meaning and format.
 */
namespace TMS.Core.Model
{
    public class CheLiangXingNengJianCe
    {
        /// <summary>
        /// CheLiang_XingNengJianCe 车辆性能检测实体
        /// </summary>
        private string _JIANCEDW;
        public string JIANCEDW
        {
            get { return _JIANCEDW; }
            set { _JIANCEDW = value; }
        }
        private string _JUNGONGJYDH;
        public string JUNGONGJYDH
        {
            get { return _JUNGONGJYDH; }
            set { _JUNGONGJYDH = value; }
        }
        /// <summary>
        /// As a value type, JIANCERQ cannot be null; an unset instance reports DateTime.MinValue.
        /// </summary>
        private System.DateTime _JIANCERQ;
        public System.DateTime JIANCERQ
        {
            get { return _JIANCERQ; }
            set { _JIANCERQ = value; }
        }
        /// <summary>
        /// 检测项名称外部扩展
        /// </summary>
        private string _MINGCHENG;
        public string MINGCHENG
        {
            get { return _MINGCHENG; }
            set { _MINGCHENG = value; }
        }
        /// <summary>
        /// CheckFlag accepts any string; no allowed set of values is enforced in this class.
        /// </summary>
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
