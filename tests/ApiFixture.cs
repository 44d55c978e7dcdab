/*
 * Runs the real API in process over a throwaway SQLite database. The constructor builds the file
 * from Schema.sql and Seed.sql in a fresh temp folder and points the data directory at it. It then
 * registers the routes on an HttpServer that an HttpMessageInvoker calls without a network. Get
 * and Post both go through Send, which fails the test on any non-success status, and Dispose
 * removes the folder.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMS.Server;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// The server as its start joins it (WebApiConfig.Register, the real controllers) in memory,
    /// on a fresh SQLite database made from the schema and the seed data.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        private readonly string dir;
        private readonly HttpServer server;
        private readonly HttpMessageInvoker client;

        public ApiFixture()
        {
            // A new GUID for each instance keeps concurrent runs from sharing one database file.
            dir = Path.Combine(Path.GetTempPath(), "tms-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            MakeDatabase(Path.Combine(dir, "tms.db"), "");
            // This must come before Register and any request, so that connection strings using
            // |DataDirectory| resolve to this folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            OutsideServices.KeepAppSettings();
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // Error details put the server's exception text into the body, which Send then shows
            // in its failure message.
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            server = new HttpServer(config);
            client = new HttpMessageInvoker(server);
        }

        /// <summary>A database file made from the schema, the seed data and the given SQL.</summary>
        public static void MakeDatabase(string file, string sql)
        {
            // The extra SQL runs after the seed, so it can change or add to seeded rows, and the
            // whole script goes through a single command.
            sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"))
                + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed.sql")) + sql;
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>GET api/{pathAndQuery}; the body as text.</summary>
        public string Get(string pathAndQuery)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/" + pathAndQuery));
        }

        /// <summary>POST api/{path} with the body as JSON; the answer as text.</summary>
        public string Post(string path, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/api/" + path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            return Send(request);
        }

        /// <summary>A JsonResultData answer: Code "0" is success.</summary>
        public static JObject Result(string body)
        {
            return JObject.Parse(body);
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request, CancellationToken.None).Result;
            string body = response.Content == null ? "" : response.Content.ReadAsStringAsync().Result;
            // A refused request surfaces here as an XunitException, which is what the tests catch
            // with ThrowsAny.
            Assert.True(response.IsSuccessStatusCode, request.RequestUri + " answered " + (int)response.StatusCode + ": " + body);
            return body;
        }

        public void Dispose()
        {
            client.Dispose();
            server.Dispose();
            // Pooled connections keep the file open, and clearing them lets the folder be deleted;
            // an IOException is ignored so that a locked file does not fail the run.
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Every class marked [Collection("server")] shares one ApiFixture, and their tests run one
    /// after another, so each test must restore what it changes or use keys of its own.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ApiFixture>
    {
    }
}
