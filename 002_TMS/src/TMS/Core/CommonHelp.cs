/*
 * Static helpers that stand alone and share no state: an in-place integer sort, local address
 * lookup through DNS, numeric parse checks, and a raw SQL query that returns a DataTable. The SQL
 * helper borrows its connection string from the Entity Framework context, so it queries the same
 * database as the entity code.
 */
using System.Net;
using System.Net.Sockets;
using TMS.Core.DataService;
using System.Data.SqlClient;
using System.Data;
namespace TMS.Core
{
    public class CommonHelp
    {
        /// <summary>
        /// Sorts the array in place in ascending order and returns that same array. Each pass i
        /// swaps any smaller later value into slot i, so after pass i that slot holds the smallest
        /// remaining value. For {3,1,2}, pass 0 gives {1,3,2} and pass 1 gives {1,2,3}.
        /// </summary>
        public static int[] bubble_sort(int[] unsorted)    //冒泡排序
        {
            for(int i = 0; i < unsorted.Length; i++)
            {
                for(int g = i; g < unsorted.Length; g++)
                    if (unsorted[i] > unsorted[g])
                    {
                        int temp = unsorted[i];
                        unsorted[i] = unsorted[g];
                        unsorted[g] = temp;
                    }
            }
            return unsorted;
        }
        /// <summary>
        /// 获取本机ip地址
        /// </summary>
        /// <returns></returns>
        private IPAddress GetHostIP()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            // Takes the first resolved entry, which may be IPv6; an empty list throws.
            IPAddress address = host.AddressList[0];
            return address;
        }
        public static string  GetIPAddress()
        {
        string s="";

        string name="";
        string hostName = System.Net.Dns.GetHostName();//获取本机名
        System.Net.IPAddress[] ipadrlist = System.Net.Dns.GetHostAddresses(hostName);//会返回所有地址，包括IPv4和IPv6
        foreach (System.Net.IPAddress  ipa in ipadrlist)
        {
        s = ipa.ToString();
        for(int i = 0; i < s.Length; i++)
        {
            // Only IPv4 addresses can set name, and every IPv4 string contains digits, so the
            // result is the last IPv4 address listed, or an empty string when there is none.
            if (ipa.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                if ((s[i] >= '0' && s[i] <= '9') || s[i] == '.')
                    name = s;
            }
        }
        }
        return name;
    }
        /// <summary>
        /// 检测是不是小数
        /// </summary>
        /// <param name="str">要检测的字符串</param>
        /// <param name="data">返回的数据</param>
        /// <returns></returns>
        public static bool checkIsFloat(string str, out float? data)
        {
            float fdata = 0;
            // TryParse uses the current culture, so the accepted decimal separator depends on it;
            // on failure data is null rather than 0.
            if (float.TryParse(str, out fdata))
            {
                data = fdata;
                return true;
            }
            else
            {
                data = null;
                return false;
            }
        }
        /// <summary>
        /// 检测是不是整数
        /// </summary>
        /// <param name="str">要检测的字符串</param>
        /// <param name="data">返回的数据</param>
        /// <returns></returns>
        public static bool checkIsInt(string str, out int? data)
        {
            int idata = 0;
            if (int.TryParse(str, out idata))
            {
                data = idata;
                return true;
            }
            else
            {
                data = null;
                return false;
            }
        }
        /// <summary>
        /// 检测是不是double
        /// </summary>
        /// <param name="str">要检测的字符串</param>
        /// <returns></returns>
        public static bool checkDouble(string str)
        {
            double result;
            if (!double.TryParse(str, out result))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检测是不是Decimal
        /// </summary>
        /// <param name="str">要检测的字符串</param>
        /// <returns></returns>
        public static bool checkDecimal(string str)
        {
            decimal result;
            if (!decimal.TryParse(str, out result))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 执行返回DataTable的SQL语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable ExecuteSql(string sql)
        {
            Entities db = new Entities();
            SqlConnection conn = new SqlConnection();
            // The ADO.NET connection reuses the Entity Framework connection string, so both reach
            // the same database.
            conn.ConnectionString = db.Database.Connection.ConnectionString;
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            SqlDataAdapter dapter = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            // Fill opens the closed connection for the query and closes it again afterwards; the
            // sql text is executed exactly as given.
            dapter.Fill(dt);
            return dt;
        }
    }
}
