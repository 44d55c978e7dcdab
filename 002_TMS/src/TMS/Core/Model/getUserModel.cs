/*
 * Plain data holder with no mapping attributes; userSign starts as null and type as 0 until set.
 */
namespace TMS.Core.Model
{
    public class getUserModel
    {
        string _userSign;
        /// <summary>
        /// 用户标识。可以是刷卡器的唯一标识，也可以是IP，看具体需求
        /// </summary>
        public string userSign
        {
            get { return _userSign; }
            set { _userSign = value; }
        }
        int _type;
        /// <summary>
        /// 用户类型，司机，后勤等等
        /// </summary>
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
