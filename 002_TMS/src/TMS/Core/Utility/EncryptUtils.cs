using System.Security.Cryptography;
using System.Text;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 加密帮助类
    /// </summary>
    public static class EncryptUtils
    {
        /// <summary>
        /// MD5 加密, 返回 32 位小写十六进制字符串
        /// </summary>
        public static string MD5Encrypt(string source)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
