// Stands in for the outside services of the TMS server: one HttpListener on 127.0.0.1
// that answers at the addresses the server's appSettings name: ygtApiUrl (YgtService), illegalApiUrl
// (IllegalService) and smsApiUrl (SmsGateway).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace TMS.Stubs.Services
{
    public class StubHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<KeyValuePair<string, Action<HttpListenerContext, string>>> routes = new List<KeyValuePair<string, Action<HttpListenerContext, string>>>();

        /// <summary>Where the services write what they take (the SMS gateway its messages); nowhere unless set.</summary>
        public static TextWriter Log { get; set; } = TextWriter.Null;

        /// <summary>The data files lie beside this assembly.</summary>
        public static string DataDir
        {
            get { return Path.GetDirectoryName(typeof(StubHost).Assembly.Location); }
        }

        public IEnumerable<string> Prefixes
        {
            get { return listener.Prefixes; }
        }

        public static StubHost Start(NameValueCollection settings)
        {
            var host = new StubHost();
            var ygt = new YgtService(settings["ygtApiUrl"], settings["ygtUserName"], settings["ygtPwd"]);
            host.Route(settings["ygtApiUrl"], ygt.Handle);
            host.Route(settings["illegalApiUrl"], new IllegalService().Handle);
            host.Route(settings["smsApiUrl"], new SmsGateway().Handle);
            host.listener.Start();
            new Thread(host.Listen) { IsBackground = true }.Start();
            return host;
        }

        private void Route(string url, Action<HttpListenerContext, string> handler)
        {
            var uri = new Uri(url);
            string prefix = uri.GetLeftPart(UriPartial.Authority) + "/";
            if (!listener.Prefixes.Contains(prefix))
                listener.Prefixes.Add(prefix);
            routes.Add(new KeyValuePair<string, Action<HttpListenerContext, string>>(uri.AbsolutePath.TrimEnd('/'), handler));
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
        }

        private void Dispatch(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                var route = routes.FirstOrDefault(r => path == r.Key || path.StartsWith(r.Key + "/"));
                if (route.Value == null)
                    Answer(context, 404, "text/plain", "not found");
                else
                    route.Value(context, path.Substring(route.Key.Length).Trim('/'));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Answer(context, 500, "text/plain", ex.Message);
            }
        }

        /// <summary>The query string, decoded as UTF-8.</summary>
        public static NameValueCollection Query(HttpListenerRequest request)
        {
            return System.Web.HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
        }

        public static void Answer(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
