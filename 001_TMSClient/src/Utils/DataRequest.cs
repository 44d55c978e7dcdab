/*
 * Sends SQL text and arguments as JSON to the "/data" endpoint of the server named by the
 * "server.url" app setting, and turns the returned column metadata and row arrays into a
 * DataTable, a dictionary of the first row, one typed object or a list of objects; it also posts
 * raw JSON or form data to relative paths and parses the reply. The JSON requests carry
 * Environmental.Account and Environmental.Password as URL-encoded "key" and "secret" headers, so
 * both must be set before calling. The many Query and QueryDictionary overloads only fill in
 * defaults and funnel into one full overload each. QueryDictionary and QueryOne are built on
 * Query, while QueryList sends its own request. Failure handling differs: Query and
 * QueryDictionary show a message box and return null, QueryList lets exceptions reach the caller,
 * and Post returns null.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows;
using TMS.Utils;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 数据请求
    /// </summary>
    public class DataRequest
    {
        /// <summary>
        /// NLog logger for debug traces, kept apart from the Loger start and end entries written by
        /// Query and Post.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Read from app config on every access rather than cached; a missing or blank value makes
        /// Query, QueryDictionary and QueryList return null without sending anything.
        /// </summary>
        private static string BaseUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["server.url"];
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="args">参数</param>
        /// <returns></returns>
        public static DataTable Query(string sql, object[] args, DataColumn[] columns, bool strict)
        {
            // Full overload that the other Query overloads call. When strict is false, columns are
            // added by name only. When it is true, each column gets a CLR type from the server's
            // Java type name and each cell goes through Converter.Convert. Any failure, including
            // a non-success status, is shown in a message box and yields null, so callers must
            // check for null.
            if (string.IsNullOrWhiteSpace(BaseUrl))
            {
                return null;
            }
            try
            {
                Loger.LogStart(" Query>>" + "\r\n" + "sql:" + sql, "strict:" + strict);
                string url = BaseUrl + "/data";
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                // Account and password are URL-encoded as UTF-8 so non-ASCII characters can travel
                // as header values.
                httpWebRequest.Headers.Add("key", HttpUtility.UrlEncode(Environmental.Account, Encoding.GetEncoding("UTF-8")));
                httpWebRequest.Headers.Add("secret", HttpUtility.UrlEncode(Environmental.Password, Encoding.GetEncoding("UTF-8")));
                httpWebRequest.KeepAlive = true;
                // Fixed 30-second timeout; only Post lets the caller choose one.
                httpWebRequest.Timeout = 30000;
                SQLQueryObject queryObject = new SQLQueryObject() { sql = sql, args = args };
                // Arguments are logged only when present, so a query without parameters writes no
                // args entry.
                if (queryObject.args != null)
                {
                    Loger.Log("args:" + JSON.Serialize(queryObject.args));
                }
                // Logging failures are swallowed so a problem serializing the debug trace cannot
                // abort the query itself.
                try
                {
                    _logger.Debug("查询:\n" + JSON.Serialize(queryObject));
                }
                catch (Exception ex)
                {

                }


                byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(JSON.Serialize(queryObject));
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                // GetResponse throws a WebException for error statuses as well as network
                // failures, and both end in the outer catch.
                Stream myResponseStream = httpWebRequest.GetResponse().GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream);
                string retString = myStreamReader.ReadToEnd();
                //解析json
                DataRequestResult<JSONTable> result = JSON.Deserialize<DataRequestResult<JSONTable>>(retString);
                myStreamReader.Close();
                // SUCCESS is a const and the same for every type argument, so comparing against
                // the DataTable closure behaves the same as the JSONTable one. Any other status,
                // including a missing one, raises the server's message.
                if (result.Status == DataRequestResult<DataTable>.SUCCESS)
                {
                    DataTable DataTable = new DataTable();

                    JSONTable jsonTable = result.Data;
                    foreach (ColumnMeta columnMeta in jsonTable.ColumnMeta)
                    {
                        // Columns added by name alone take DataTable's default string type.
                        if (!strict)
                            DataTable.Columns.Add(columnMeta.Name);
                        else
                        {
                            // Java type names map as Short to short, Integer to int, Long to long,
                            // BigDecimal to decimal and Timestamp to DateTime; every other name
                            // becomes a string column.
                            Type columnType = null;
                            if (columnMeta.JavaType.Equals("java.lang.Short"))
                                columnType = typeof(short);
                            else if (columnMeta.JavaType.Equals("java.lang.Integer"))
                                columnType = typeof(int);
                            else if (columnMeta.JavaType.Equals("java.lang.Long"))
                                columnType = typeof(long);
                            else if (columnMeta.JavaType.Equals("java.math.BigDecimal"))
                                columnType = typeof(decimal);
                            else if (columnMeta.JavaType.Equals("java.sql.Timestamp"))
                                columnType = typeof(DateTime);
                            else
                                columnType = typeof(string);
                            DataTable.Columns.Add(columnMeta.Name, columnType);
                        }
                    }
                    // Caller-supplied columns go after the server's columns, so server cell i
                    // still lines up with column i. The fill loop below writes only the first
                    // dataRow.Length cells. For example, with 3 server columns plus one added
                    // column, cells 0 to 2 are filled and column 3 keeps its default until the
                    // caller sets it.
                    if (columns != null && columns.Length > 0)
                        DataTable.Columns.AddRange(columns);

                    Object[][] dataRows = jsonTable.Data;
                    for (int index = 0; index < dataRows.Length; index++)
                    {
                        Object[] dataRow = dataRows[index];
                        var row = DataTable.NewRow();
                        // Cells are copied by position, so column order in ColumnMeta must match
                        // the order of values in each data row.
                        for (int i = 0; i < dataRow.Length; i++)
                        {
                            if (!strict)
                                row[i] = dataRow[i];
                            else
                                row[i] = Converter.Convert(dataRow[i], DataTable.Columns[i].DataType);
                        }
                        DataTable.Rows.Add(row);
                    }
                    Loger.LogEnd("返回的行数:" + DataTable?.Rows.Count);
                    try
                    {
                        _logger.Debug("返回的行数:" + DataTable?.Rows.Count);
                    }
                    catch (Exception ex)
                    {

                    }
                    return DataTable;
                }
                else
                {
                    // A non-success status is turned into an exception that carries the server's
                    // message, so the shared catch below reports it the same way as a transport
                    // failure.
                    throw new Exception(result.Message);
                }
            }
            catch (Exception ex)
            {
                // Network, parse and server errors all end here as a message box plus a null
                // return.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The overloads below only supply defaults: null args, no extra columns and strict false.
        /// The single-column forms wrap the column in a one-element array.
        /// </summary>
        public static DataTable Query(string sql, object[] args, DataColumn[] columns)
        {
            return Query(sql, args, columns, false);
        }
        public static DataTable Query(string sql, object[] args, DataColumn column)
        {
            return Query(sql, args, new DataColumn[] { column });
        }
        public static DataTable Query(string sql, object[] args, DataColumn column, bool strict)
        {
            return Query(sql, args, new DataColumn[] { column }, strict);
        }
        public static DataTable Query(string sql, object[] args)
        {
            return Query(sql, args, (DataColumn[])null);
        }
        public static DataTable Query(string sql, object[] args, bool strict)
        {
            return Query(sql, args, (DataColumn[])null, strict);
        }
        public static DataTable Query(string sql, DataColumn[] columns)
        {
            return Query(sql, null, columns);
        }
        public static DataTable Query(string sql, DataColumn[] columns, bool strict)
        {
            return Query(sql, null, columns, strict);
        }
        public static DataTable Query(string sql, DataColumn column)
        {
            return Query(sql, null, new DataColumn[] { column });
        }
        public static DataTable Query(string sql, DataColumn column, bool strict)
        {
            return Query(sql, null, new DataColumn[] { column }, strict);
        }

        public static DataTable Query(string sql)
        {
            return Query(sql, null, (DataColumn[])null);
        }

        public static DataTable Query(string sql, bool strict)
        {
            return Query(sql, null, (DataColumn[])null, strict);
        }

        /// <summary>
        /// 单条查询返回字典结构
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static Dictionary<string, dynamic> QueryDictionary(string sql, object[] args, bool forceKey, bool strict)
        {
            // Only the first row is used. With no rows and forceKey true, every column name maps
            // to null, so callers can index the expected keys. With no rows and forceKey false,
            // the result is null. Exceptions are shown in a message box and give null.
            if (string.IsNullOrWhiteSpace(BaseUrl))
            {
                return null;
            }
            try
            {
                DataTable dataTable = Query(sql, args, strict);
                if (dataTable.Rows.Count > 0)
                {
                    var row = dataTable.Rows[0];
                    Dictionary<string, dynamic> dict = new Dictionary<string, dynamic>();
                    // DataTable rejects duplicate column names, so the Add calls below cannot
                    // collide on a key.
                    foreach (DataColumn dataColumn in dataTable.Columns)
                    {
                        // Values are taken as the DataRow holds them, so a database null shows up
                        // as DBNull.Value rather than null.
                        dict.Add(dataColumn.ColumnName, row[dataColumn]);
                    }
                    return dict;
                }
                else if (dataTable.Rows.Count == 0 && forceKey)
                {
                    Dictionary<string, dynamic> dict = new Dictionary<string, dynamic>();
                    foreach (DataColumn dataColumn in dataTable.Columns)
                    {
                        dict.Add(dataColumn.ColumnName, null);
                    }
                    return dict;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;

        }

        /// <summary>
        /// Convenience overloads; any flag left out is false, and args is null when not given.
        /// </summary>
        public static Dictionary<string, dynamic> QueryDictionary(string sql, object[] args, bool forceKey)
        {
            return QueryDictionary(sql, args, forceKey, false);
        }
        public static Dictionary<string, dynamic> QueryDictionary(string sql, object[] args)
        {
            return QueryDictionary(sql, args, false);
        }

        public static Dictionary<string, dynamic> QueryDictionary(string sql, bool forceKey)
        {
            return QueryDictionary(sql, null, forceKey);
        }
        public static Dictionary<string, dynamic> QueryDictionary(string sql, bool forceKey, bool strict)
        {
            return QueryDictionary(sql, null, forceKey, strict);
        }

        public static Dictionary<string, dynamic> QueryDictionary(string sql)
        {
            return QueryDictionary(sql, null, false);
        }

        /// <summary>
        /// 单条查询返回对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static T QueryOne<T>(string sql, object[] args = null)
        {
            // Uses the non-strict Query. A null table or an empty result gives default(T), which
            // is null for reference types and zero or false for value types.
            var dataTable = Query(sql, args);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                var row = dataTable.Rows[0];
                System.Data.DataColumnCollection columns = dataTable.Columns;
                Type entity = typeof(T);

                // For string, short, int, long, decimal and bool, and their nullable forms, only
                // the first cell of the first row is returned through Converter.Convert; any other
                // columns are ignored.
                if (entity.Equals(typeof(string)) || entity.Equals(typeof(int)) || entity.Equals(typeof(int?)) || entity.Equals(typeof(short)) || entity.Equals(typeof(short?)) || entity.Equals(typeof(long)) || entity.Equals(typeof(long?)) || entity.Equals(typeof(decimal)) || entity.Equals(typeof(decimal?)) || entity.Equals(typeof(bool)) || entity.Equals(typeof(bool?)))
                {
                    return Converter.Convert<T>(row[0]);
                }
                // Any other T needs a public parameterless constructor. Each column name goes
                // through PropertyUtils.ToCamelCase, and the result must exactly match a public
                // property name; columns without a match are ignored.
                T t = Activator.CreateInstance<T>();
                foreach (System.Data.DataColumn column in columns)
                {
                    String name = column.ColumnName;
                    String propertyName = PropertyUtils.ToCamelCase(column.ColumnName);
                    // A column that fails to convert or assign is skipped silently, and the
                    // remaining columns are still mapped.
                    try
                    {
                        PropertyInfo propertyInfo = entity.GetProperty(propertyName);
                        if (propertyInfo != null)
                        {
                            object value = row[name];
                            // Nullable property types are converted to their underlying type, so
                            // an int? property receives Convert.ChangeType(value, typeof(int)).
                            // DBNull and null are assigned as null.
                            Type targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
                            object obj = (value == null || value == DBNull.Value) ? null : Convert.ChangeType(value, targetType);
                            propertyInfo.SetValue(t, obj);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return t;
            }
            return default(T);
        }

        /// <summary>
        /// 查询对象列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static List<T> QueryList<T>(string sql, object[] args = null)
        {
            // Sends the same request as Query instead of calling it, and has no catch: transport,
            // parse and server-status failures all throw to the caller. Each list element comes
            // from one server row, either as a converted first cell for simple types or as a new T
            // filled through property-name matching.
            if (string.IsNullOrWhiteSpace(BaseUrl))
            {
                return null;
            }
            string url = BaseUrl + "/data";
            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            httpWebRequest.Accept = "application/json";
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            httpWebRequest.Headers.Add("key", HttpUtility.UrlEncode(Environmental.Account, Encoding.GetEncoding("UTF-8")));
            httpWebRequest.Headers.Add("secret", HttpUtility.UrlEncode(Environmental.Password, Encoding.GetEncoding("UTF-8")));
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Timeout = 30000;
            SQLQueryObject queryObject = new SQLQueryObject() { sql = sql, args = args };
            try
            {
                _logger.Debug("查询:\n" + JSON.Serialize(queryObject));
            }
            catch (Exception ex)
            {

            }
            byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(JSON.Serialize(queryObject));
            using (Stream stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }
            Stream myResponseStream = httpWebRequest.GetResponse().GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream);
            string retString = myStreamReader.ReadToEnd();
            //解析json
            DataRequestResult<JSONTable> result = JSON.Deserialize<DataRequestResult<JSONTable>>(retString);
            myStreamReader.Close();
            // A non-success status throws with the server's message instead of returning null.
            if (result.Status == DataRequestResult<DataTable>.SUCCESS)
            {
                List<T> list = new List<T>();
                JSONTable jsonTable = result.Data;

                // An empty data array yields an empty list, not null.
                Object[][] dataRows = jsonTable.Data;
                for (int index = 0; index < dataRows.Length; index++)
                {
                    Object[] dataRow = dataRows[index];
                    Type entity = typeof(T);
                    if (entity.Equals(typeof(string)) || entity.Equals(typeof(int)) || entity.Equals(typeof(int?)) || entity.Equals(typeof(short)) || entity.Equals(typeof(short?)) || entity.Equals(typeof(long)) || entity.Equals(typeof(long?)) || entity.Equals(typeof(decimal)) || entity.Equals(typeof(decimal?)) || entity.Equals(typeof(bool)) || entity.Equals(typeof(bool?)))
                    {
                        list.Add(Converter.Convert<T>(dataRow[0]));
                    }
                    else
                    {
                        T t = Activator.CreateInstance<T>();
                        foreach (ColumnMeta columnMeta in jsonTable.ColumnMeta)
                        {
                            String name = columnMeta.Name;
                            String propertyName = PropertyUtils.ToCamelCase(columnMeta.Name);
                            try
                            {
                                PropertyInfo propertyInfo = entity.GetProperty(propertyName);
                                if (propertyInfo != null)
                                {
                                    // Idx counts from 1, so Idx 1 reads dataRow[0]. Cells come
                                    // straight from the parsed JSON row without any DataTable
                                    // typing.
                                    object value = dataRow[columnMeta.Idx - 1];
                                    Type targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
                                    // Convert.ChangeType needs an IConvertible value that can
                                    // reach the target type; when it throws, the catch below
                                    // leaves that property at its default.
                                    object obj = (value == null || value == DBNull.Value) ? null : System.Convert.ChangeType(value, targetType);
                                    propertyInfo.SetValue(t, obj);
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        list.Add(t);
                    }
                }
                try
                {
                    _logger.Debug("返回的数据行数:\n" + list.Count);
                }
                catch (Exception ex)
                {

                }
                return list;
            }
            else
            {
                throw new Exception(result.Message);
            }
        }


        /// <summary>
        /// Posts raw JSON to BaseUrl plus the relative url, with the key and secret headers, and
        /// returns the response text. Building the request and writing the body happen before the
        /// try, so failures there reach the caller. Only failures while getting or reading the
        /// response are logged, optionally reported with the localized timeout text, and turned
        /// into null.
        /// </summary>
        public static string Post(string url, string json, int timeout = 60000, bool alert = true)
        {
            _logger.Debug("提交数据到：" + url + "超时设置" + timeout + "毫秒");
            _logger.Debug("提交内容：" + json);

            Loger.LogStart("Post>>" + "\r\n" + "url:" + url, "json:" + json);

            string result = string.Empty;
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + url);
            req.Accept = "application/json";
            req.ContentType = "application/json";
            req.Method = "POST";
            req.Headers.Add("key", HttpUtility.UrlEncode(Environmental.Account, Encoding.GetEncoding("UTF-8")));
            req.Headers.Add("secret", HttpUtility.UrlEncode(Environmental.Password, Encoding.GetEncoding("UTF-8")));
            req.KeepAlive = true;
            req.Timeout = timeout;
            // A null or empty json sends no body, and ContentLength is set only when a body is
            // written.
            if (!string.IsNullOrEmpty(json))
            {

                byte[] data = Encoding.UTF8.GetBytes(json);
                req.ContentLength = data.Length;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }
            }
            try
            {
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream stream = res.GetResponseStream();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                }
                _logger.Debug("服务器返回：" + result);
                Loger.LogEnd("result:" + result);
                return result;
            }
            catch (Exception ex)
            {
                _logger.Debug("请求服务器失败:" + ex.Message);
                if (alert)
                {
                    // The same connect-timeout text is shown for any response failure, including
                    // error statuses, because GetResponse throws for those too.
                    System.Windows.MessageBox.Show(Language.Get("Lang.ConnectTimeout"));
                }

                return null;
            }
        }

        /// <summary>
        /// A null from Post becomes an empty string, which Newtonsoft deserializes to null. A
        /// failed request therefore returns a null Result instead of throwing, and callers must
        /// check for null before reading Status.
        /// </summary>
        public static Result<T> Post<T>(string url, string json, int timeout = 60000, bool alert = true)
        {
            var ret = Post(url, json, timeout, alert);
            if (ret == null)
                ret = "";
            var result = JsonConvert.DeserializeObject<Result<T>>(ret);
            return result;
        }

        /// <summary>
        /// Sends dic as a form-encoded body. Unlike the JSON overloads, it adds no key and secret
        /// headers and sets its own user agent, XMLHttpRequest marker and language header.
        /// Everything runs inside the try, so any failure logs, optionally shows the exception
        /// text, and returns null.
        /// </summary>
        public static Result<T> Post<T>(string uri, Dictionary<string, string> dic, int timeout = 60000, bool alert = true)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                int i = 0;
                // Keys and values are UTF-8 URL-encoded and joined with "&". The counter places a
                // separator before every pair except the first, so {a: "1 2", b: "x"} becomes
                // a=1+2&b=x. An empty dictionary posts an empty body.
                foreach (var item in dic)
                {
                    if (i > 0)
                        builder.Append("&");
                    builder.AppendFormat("{0}={1}", HttpUtility.UrlEncode(item.Key, Encoding.UTF8), HttpUtility.UrlEncode(item.Value, Encoding.UTF8));
                    i++;
                }

                _logger.Debug("提交数据到：" + uri + "超时设置" + timeout + "毫秒");
                _logger.Debug("提交内容：" + builder);

                string result = string.Empty;
                var req = (HttpWebRequest)HttpWebRequest.Create(BaseUrl + uri);

                req.Method = "POST";
                req.UserAgent = "JNET/1.0";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Headers.Add("x-requested-with", "XMLHttpRequest");
                req.Headers.Add("language", "zh_CN");
                req.Timeout = timeout;
                req.ProtocolVersion = new Version(1, 1); // 1.1

                byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
                req.ContentLength = data.Length;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }

                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream stream = res.GetResponseStream();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                }
                _logger.Debug("服务器返回：" + result);
                // The reply must be JSON that fits Result<T>; a parse failure falls into the catch
                // and yields null.
                var json = JsonConvert.DeserializeObject<Result<T>>(result);

                return json;
            }
            catch (Exception ex)
            {
                _logger.Debug("请求服务器失败");
                if (alert)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }

                return null;
            }
        }
    }
}
