/*
 * Reads and writes keys in a speech.ini file, passing section, key and value straight to
 * INIHelper; reads default to an empty string.
 */
using System;

namespace TMS.Client.Utils
{
    public class INISpeechText
    {
        #region 字段
        /// <summary>
        /// The path is built from the application base directory, so it does not depend on the
        /// current directory.
        /// </summary>
        static string ConfigPath = AppDomain.CurrentDomain.BaseDirectory + "speech.ini";
        #endregion

        #region 读取
        public static string Read(string Section, string Key)
        {
            return INIHelper.ReadIniData(Section, Key, "", ConfigPath);
        }
        #endregion

        #region 写入
        public static bool Write(string Section, string Key, string Value)
        {
            return INIHelper.WriteIniData(Section, Key, Value, ConfigPath);
        }
        #endregion
    }
}
