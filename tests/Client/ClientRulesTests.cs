/*
 * Exercises client helpers that need no WPF: waybill scan trimming, value conversion, two TCP
 * listeners that receive scale readings, and CSV export from ExcelGrid. The socket tests open real
 * loopback connections and read through ReadExactly and SendAndRead. Their ten-second read
 * timeouts end a stuck test with an IOException instead of a hang.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TMS.Client.Utils;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// Rules of the WPF client that run without WPF: the client's own assembly is loaded under Mono,
    /// only these classes are touched.
    /// </summary>
    public class ClientRulesTests
    {
        /// <summary>
        /// A 34-character scan loses its first 8 characters, leaving the 26 letters, while the
        /// 6-character scan gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("12345678ABCDEFGHIJKLMNOPQRSTUVWXYZ", "ABCDEFGHIJKLMNOPQRSTUVWXYZ")]
        [InlineData("ABC123", "")]
        public void WaybillNumberRule_ShortensOnly34CharacterScans(string scan, string expected)
        {
            Assert.Equal(expected, WaybillNumberRule.ReturnNo(scan));
        }

        [Fact]
        public void Converter_MapsTrueFalseTextsAndNulls()
        {
            // Both directions are covered: "True" becomes 1 and "1" becomes true. DBNull becomes
            // null or 0 depending on the target type, and a null value with a given type gives
            // DBNull back.
            Assert.Equal(1, Converter.Convert<int?>("True"));
            Assert.True(Converter.Convert<bool>("1"));
            Assert.Equal(12.5m, Converter.Convert<decimal>("12.5"));
            Assert.Null(Converter.Convert<int?>(DBNull.Value));
            Assert.Equal(0, Converter.Convert<int>(DBNull.Value));
            Assert.Equal(DBNull.Value, Converter.Convert(null, typeof(DateTime)));
        }

        [Fact]
        public void SizeCountingHelper_HandsALengthPrefixedMeasurementToItsCallback()
        {
            // Binding to port 0 lets the system pick a free port, which is then released so
            // SizeCountingHelper can listen on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            SizeCountingData received = null;
            var done = new ManualResetEventSlim();
            SizeCountingHelper.Port = port;
            SizeCountingHelper.DataReceived = d => { received = d; done.Set(); };
            SizeCountingHelper.Start();
            try
            {
                Assert.True(SizeCountingHelper.IsStarted);
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    var stream = client.GetStream();
                    var greeting = Encoding.UTF8.GetBytes("服务端发送信息");
                    // On connect, the helper first sends the greeting text and then a four-byte
                    // length equal to the greeting's byte count.
                    Assert.Equal("服务端发送信息", Encoding.UTF8.GetString(ReadExactly(stream, greeting.Length)));
                    Assert.Equal(greeting.Length, BitConverter.ToInt32(ReadExactly(stream, 4), 0));

                    var json = Encoding.UTF8.GetBytes("{\"Barcode\":\"SZ0001\",\"Weight\":1.25,\"Length\":30,\"Width\":20,\"Height\":10}");
                    // The reading is framed as a four-byte length followed by the UTF-8 JSON, and
                    // BitConverter uses this machine's byte order both here and when reading.
                    stream.Write(BitConverter.GetBytes(json.Length), 0, 4);
                    stream.Write(json, 0, json.Length);
                    Assert.True(done.Wait(10000));
                }
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion above fails.
                SizeCountingHelper.Stop();
            }
            // received is set only by the callback, and done.Wait has already succeeded, so it is
            // not null here.
            Assert.Equal("SZ0001", received.Barcode);
            Assert.Equal(1.25m, received.Weight);
            Assert.Equal(30m, received.Length);
            Assert.False(SizeCountingHelper.IsStarted);
        }

        [Fact]
        public void VolumetricServer_RepliesWithTheHandlersVerdict()
        {
            var server = new VolumetricServer();
            // The handler's verdict picks the reply: true gives code 200 and false gives code 401.
            server.handle = text => text.StartsWith("{");
            server.StartListen();
            using (var client = new TcpClient("127.0.0.1", 11211))
            {
                var stream = client.GetStream();
                Assert.Contains("\"code\":200", SendAndRead(stream, "{\"weight\":2.5}"));
                Assert.Contains("\"code\":401", SendAndRead(stream, "weight=2.5"));
                // a second scale connects; each one gets the answer to its own reading
                using (var second = new TcpClient("127.0.0.1", 11211))
                {
                    Assert.Contains("\"code\":401", SendAndRead(second.GetStream(), "weight=3"));
                    Assert.Contains("\"code\":200", SendAndRead(stream, "{\"weight\":2.5}"));
                }
            }
        }

        [Fact]
        public void ExcelGrid_ACsvPathGetsCommaSeparatedText()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("NAME");
            table.Columns.Add("AMOUNT", typeof(decimal));
            table.Rows.Add("南京, 仓库", 12.5m);
            var grid = new Export.ExcelGrid { ItemSource = table };
            grid.Columns.Add(new Export.ExcelGridTextColumn("名称", "NAME"));
            grid.Columns.Add(new Export.ExcelGridTextColumn("金额", "AMOUNT"));
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".csv");
            grid.ToExcel(path, null);
            // The header row holds the column captions rather than the table's field names, and
            // the value containing a comma is quoted.
            Assert.Equal(new[] { "名称,金额", "\"南京, 仓库\",12.5" }, System.IO.File.ReadAllLines(path, Encoding.UTF8));
            System.IO.File.Delete(path);
        }

        static string SendAndRead(NetworkStream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            var buffer = new byte[1024];
            stream.ReadTimeout = 10000;
            // A single Read takes whatever has arrived, up to 1024 bytes, so each reply is
            // expected to come in one piece.
            int count = stream.Read(buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer, 0, count);
        }

        static byte[] ReadExactly(NetworkStream stream, int length)
        {
            var buffer = new byte[length];
            int read = 0;
            stream.ReadTimeout = 10000;
            while (read < length)
            {
                int count = stream.Read(buffer, read, length - read);
                // A count of zero means the peer closed the connection; the rest of the buffer
                // stays zeroed and the caller's comparison fails.
                if (count == 0) break;
                read += count;
            }
            return buffer;
        }
    }
}
