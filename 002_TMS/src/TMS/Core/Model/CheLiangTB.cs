/*
 * Carries one CheLiangTB record as four properties, each a straight pass-through to a private
 * field, so values are stored and returned unchanged.
 */
namespace TMS.Core.Model
{
    public class CheLiangTB
    {
        /// <summary>
        /// CheLiang_TB 保险实体
        /// </summary>
        private string _BaoXianGSMC;
        public string BaoXianGSMC
        {
            get { return _BaoXianGSMC; }
            set { _BaoXianGSMC = value; }
        }
        /// <summary>
        /// BaoXianJE is kept as text, so no numeric range or format is enforced here.
        /// </summary>
        private string _BaoXianJE;
        public string BaoXianJE
        {
            get { return _BaoXianJE; }
            set { _BaoXianJE = value; }
        }
        /// <summary>
        /// ZhongZhiSJ cannot be null; an unset instance reads DateTime.MinValue.
        /// </summary>
        private System.DateTime _ZhongZhiSJ;
        public System.DateTime ZhongZhiSJ
        {
            get { return _ZhongZhiSJ; }
            set { _ZhongZhiSJ = value; }
        }
        private string _BeiZhu;
        public string BeiZhu
        {
            get { return _BeiZhu; }
            set { _BeiZhu = value; }
        }
    }
}
