/*
 * Checks two shared helpers: checkIsInt gives the number or null along with a matching bool, and
 * RequestJsonGetMethod yields null instead of throwing when nothing listens at the address.
 */
using TMS.Core;
using Xunit;

namespace TMS.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void CheckIsInt_GivesTheNumberOrNull()
        {
            int? data;
            Assert.True(CommonHelp.checkIsInt("42", out data));
            Assert.Equal(42, data);
            Assert.False(CommonHelp.checkIsInt("4.2", out data));
            Assert.Null(data);
        }

        [Fact]
        public void AsyncWebApiMethod_AFailedGetGivesNoReply()
        {
            // A port found free and then released gives a refused connection.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.Null(TMS.Server.Common.AsyncWebApiMethod.RequestJsonGetMethod("http://127.0.0.1:" + port + "/api/none").Result);
        }
    }
}
