/*
 * Persists one settings object per type as JSON and keeps a process-wide cache of them. Get<T>
 * returns the cached instance, loading it from disk on first use or creating one with the
 * parameterless constructor when no readable file exists. Callers change that shared instance and
 * then call Save<T> to write it back. The file for a type is named by the lowercase MD5 hex of the
 * type's full name, with no extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Newtonsoft.Json;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 对象序列化/反序列化工具
    /// </summary>
    public class SerializeUtils
    {



        /// <summary>
        /// A null entry means the type has not been loaded yet.
        /// </summary>
        static Dictionary<Type, dynamic> dic = new Dictionary<Type, dynamic>();
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Get<T>()
        {
            if (!dic.ContainsKey(typeof(T)))
            {
                // Seeding the key with null lets the following checks treat a missing entry and an
                // unloaded one alike.
                dic[typeof(T)] = null;
            }
            if (dic[typeof(T)] == null)
            {
                dic[typeof(T)] = Deserialize<T>();
            }
            if (dic[typeof(T)] == null)
            {
                dic[typeof(T)] = Activator.CreateInstance<T>();
            }
            return dic[typeof(T)];
        }

        /// <summary>
        /// 保存对象(如果对象存在会调用修改对象进行保存，否则会根据类型新建对象并保存)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static void Save<T>()
        {
            // The indexer throws if Get<T> was never called for this type, so Get<T> must run
            // first.
            if (dic[typeof(T)] == null)
            {
                Serialize(Get<T>());
            }
            else
            {
                Serialize(dic[typeof(T)]);
            }
        }

        public static void Serialize(dynamic graph)
        {
            string md5 = Md5(graph.GetType().FullName as string);
            // The relative file name resolves against the current working directory, and
            // FileMode.Create replaces any existing file.
            using (FileStream stream = new FileStream(md5, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write(JsonConvert.SerializeObject((object)graph));
            }
        }
        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Deserialize<T>()
        {
            string md5 = Md5(typeof(T).FullName);
            try
            {
                T graph;
                using (FileStream stream = new FileStream(md5, FileMode.Open))
                using (StreamReader reader = new StreamReader(stream))
                {
                    graph = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                }
                return graph;
            }
            catch (Exception)
            {
                // A missing, unreadable or malformed file yields default(T), which makes Get<T>
                // fall back to a fresh instance.
                return default(T);
            }
        }



        /// <summary>
        /// 获取字符串的Md5
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string Md5(Type type)
        {
            return Md5(type.FullName);
        }

        /// <summary>
        /// 获取字符串的Md5
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string Md5(string str)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.Default.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte hash gives a
                // 32-character file name.
                sb.Append(bytes[i].ToString("x2"));
            }
            return sb.ToString();
        }

    }
}
