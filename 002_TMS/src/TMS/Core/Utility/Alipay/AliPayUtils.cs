/*
 * Builds MD5 signatures for Alipay requests and fetches a URL's text; all methods are static and
 * share no state. CreatUrl sorts the name=value pairs with BubbleSort, joins them with & and
 * appends the key, then GetMD5 hashes the bytes in the given charset.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace TMS.Core.Utility.Alipay
{
    /// <summary>
    /// 支付宝即时到账接口 (MD5 签名) 的工具方法
    /// </summary>
    public class AliPayUtils
    {
        /// <summary>
        /// 生成签名: 参数 (name=value) 按名排序后以 &amp; 连接, 末尾接上密钥, 按字符集取 MD5
        /// </summary>
        /// <param name="para">参数, 每项为 name=value</param>
        /// <param name="_input_charset">字符集</param>
        /// <param name="sign_type">签名方式 (MD5)</param>
        /// <param name="key">密钥</param>
        /// <returns>签名</returns>
        public static string CreatUrl(string[] para, string _input_charset, string sign_type, string key)
        {
            // BubbleSort sorts para in place and returns the same array, so the caller's array
            // ends up reordered too.
            string[] sorted = BubbleSort(para);
            // The key follows the last pair with no separator, e.g. {"b=2","a=1"} with key K gives
            // "a=1&b=2K".
            string prestr = string.Join("&", sorted) + key;
            return GetMD5(prestr, _input_charset);
        }

        /// <summary>
        /// 取字符串按字符集编码后的 MD5 (32 位小写)
        /// </summary>
        public static string GetMD5(string s, string _input_charset)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
                var sb = new StringBuilder(32);
                // Each of the 16 hash bytes becomes two lowercase hex digits, giving 32
                // characters.
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 冒泡排序: 按字符的序号升序
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {
            for (int i = 0; i < r.Length - 1; i++)
            {
                // After pass i the largest i+1 entries are already at the end, so the inner loop
                // stops before them.
                for (int j = 0; j < r.Length - 1 - i; j++)
                {
                    // Ordinal comparison uses character codes, so "B=1" sorts before "a=1" in any
                    // culture.
                    if (string.CompareOrdinal(r[j], r[j + 1]) > 0)
                    {
                        string temp = r[j];
                        r[j] = r[j + 1];
                        r[j + 1] = temp;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// GET 一个地址, 返回应答的文本; 出错时返回错误信息
        /// </summary>
        /// <param name="a_strUrl">地址</param>
        /// <param name="timeout">超时 (毫秒)</param>
        public static string Get_Http(string a_strUrl, int timeout)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(a_strUrl);
                request.Timeout = timeout;
                // The body is always decoded as GBK, whatever charset the response declares.
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("GBK")))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Failures come back as text with this prefix instead of an exception, so a caller
                // sees them as an ordinary string.
                return "错误：" + ex.Message;
            }
        }
    }
}
