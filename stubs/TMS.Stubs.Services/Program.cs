// Stands in for the outside services of the TMS server (see StubHost): started by scripts/server-start.sh
// with the server's Web.config, whose appSettings give their addresses.
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Xml.Linq;

namespace TMS.Stubs.Services
{
    public static class Program
    {
        /// <summary>TMS.Stubs.Services.exe path/to/Web.config</summary>
        public static void Main(string[] args)
        {
            var settings = new NameValueCollection();
            foreach (var add in XDocument.Load(args[0]).Root.Element("appSettings").Elements("add"))
                settings[(string)add.Attribute("key")] = (string)add.Attribute("value");
            StubHost.Log = Console.Out;
            using (var host = StubHost.Start(settings))
            {
                Console.WriteLine("stand-in services on " + string.Join(" ", host.Prefixes));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
