/*
 * Shortens a 34-character waybill scan by dropping its first 8 characters, leaving the last 26;
 * any other length returns an empty string.
 */
namespace TMS.Client.Utils
{
    public class WaybillNumberRule
    {
        //34位
        /// <summary>
        /// 返回正确单号
        /// </summary>
        /// <param name="WaybillNumber"></param>
        public static string ReturnNo(string WaybillNumber)
        {
            int i = 34;
            string strWaybillNumber = "";
            // A null number throws here on Length.
            if (WaybillNumber.Length == i)
            {
                //规则去除前8位
                strWaybillNumber = WaybillNumber.Substring(8);
            }
            return strWaybillNumber;
        }
    }
}
