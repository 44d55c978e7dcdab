/*
 * Reads and writes INI values through the Windows kernel32 profile functions. ReadIniData returns
 * the caller's default when the file is missing, and WriteIniData reports whether the write
 * succeeded.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TMS.Client.Utils
{
    /// <summary>
    /// INI 文件读写 (Windows 的 Profile API)
    /// </summary>
    public class INIHelper
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读取, 文件或键不存在时返回 noText
        /// </summary>
        public static string ReadIniData(string section, string key, string noText, string iniFilePath)
        {
            if (!File.Exists(iniFilePath))
            {
                return noText;
            }
            // The buffer holds 1024 characters, so a longer value comes back cut short.
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, noText, temp, temp.Capacity, iniFilePath);
            return temp.ToString();
        }

        /// <summary>
        /// 写入, 文件不存在时创建
        /// </summary>
        public static bool WriteIniData(string section, string key, string value, string iniFilePath)
        {
            long result = WritePrivateProfileString(section, key, value, iniFilePath);
            // A nonzero return from WritePrivateProfileString means the write succeeded.
            return result != 0;
        }
    }
}
