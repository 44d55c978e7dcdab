/*
 * Tests for the WinForms client that open real forms, fill controls found by name, press buttons
 * or gestures, and then check grid cells, labels or the values the forms expose. The tests share
 * one logged-in user from the fixture through the static Program.LoginUser. Each form is created
 * and checked inside the lambda given to Ui.Run. Values that must be checked after that call are
 * captured in locals declared outside it. The last test stands up its own gzip-replying HTTP
 * server to exercise WebApiMethod directly.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using TMS.Client;
using TMS.Client.Driver;
using TMS.Client.ProfessionalManage;
using TMS.Client.Vehicle;
using TMS.Client.YGTmanage;
using TMS.Core.DataService;
using TMS.Core.Utility;
using Xunit;

namespace TMS.Tests
{
    [Collection("client")]
    public class WinFormsClientTests
    {
        private readonly ClientHostFixture host;

        /// <summary>
        /// xUnit builds a new instance for every test, so this resets Program.LoginUser to the
        /// fixture's user each time. Without it, the login test could leave it null or replaced for
        /// whatever test runs next.
        /// </summary>
        public WinFormsClientTests(ClientHostFixture host)
        {
            this.host = host;
            Program.LoginUser = host.User;
        }

        [Theory]
        [InlineData("admin123", "")]
        [InlineData("wrong", "用户名或密码错误！")]
        public void LoginForm_SignsInOrShowsTheServersMessage(string password, string message)
        {
            // Cleared first so the checks after Ui.Run reflect only this login attempt and not a
            // user left over from the constructor.
            Program.LoginUser = null;
            Ui.Run(() =>
            {
                var form = new LoginForm();
                form.Show();
                Ui.Find<TextBox>(form, "textBoxUserName").Text = "admin";
                Ui.Find<TextBox>(form, "textBoxPassword").Text = password;
                Ui.Find<Button>(form, "buttonLogin").PerformClick();
                // A successful login leaves the form disposed, while a failed one keeps it open.
                // For example, "wrong" keeps it alive with the server's text in labelMessage.
                Assert.Equal(message == "", form.IsDisposed);
                if (message != "")
                {
                    Assert.Equal(message, Ui.Find<Label>(form, "labelMessage").Text);
                    // Only the failed case still has an open form to close.
                    form.Close();
                }
            });
            Assert.Equal(message == "", Program.LoginUser != null);
            // Signing in as admin is expected to make the user a super admin, so a failed attempt
            // must report false here.
            Assert.Equal(message == "", Program.IsSuperAdmin());
        }

        [Theory]
        [InlineData("Return")]
        [InlineData("double-click")]
        public void VehicleSelListFrm_ReturnsTheChosenVehicle(string gesture)
        {
            // The order of this list decides which vehicle is the second row picked below.
            List<VehicleInfo> vehicles = host.Get<VehicleInfo>("VehicleInfo/GetVehicleInfoByNum?num=&owner=10000");
            VehicleSelListFrm form = null;
            // The form is assigned to the outer variable so its properties can be read after
            // Ui.Run returns.
            Ui.Run(() => Assert.Equal(DialogResult.OK, Ui.PickSecondRow(form = new VehicleSelListFrm(vehicles), gesture)));
            // These are the second vehicle's fields; VehicleId is a string, so the Id 2 arrives as
            // "2".
            Assert.Equal(new[] { "豫A10002", "李四", "13900000002", "0371-2222", "洛阳市中州路2号", "2" },
                new[] { form.VehicleNumber, form.CheZhuName, form.CheZhuMobile1, form.CheZhuMobile2, form.CheZhuAddress, form.VehicleId });
        }

        [Theory]
        [InlineData("space")]
        [InlineData("double-click")]
        public void SuperCargoSelListFrm_ReturnsTheChosenRecord(string gesture)
        {
            // Only the second record has SuperCargoPhone2 set, so picking it proves every property
            // is copied, including the optional second phone.
            var list = new List<Drv_SuperCargoInfo>
            {
                new Drv_SuperCargoInfo { Id = 7, VehicleNumber = "豫A10001", SuperCargoName = "王五", SuperCargoPhone1 = "1" },
                new Drv_SuperCargoInfo { Id = 8, VehicleNumber = "豫A10002", SuperCargoName = "赵六", SuperCargoPhone1 = "13700000006", SuperCargoPhone2 = "0371-6666" }
            };
            SuperCargoSelListFrm form = null;
            Ui.Run(() => Assert.Equal(DialogResult.OK, Ui.PickSecondRow(form = new SuperCargoSelListFrm(list), gesture)));
            // The Driver-named properties carry the super cargo fields; DriverId "8" is record Id
            // 8 as text.
            Assert.Equal(new[] { "豫A10002", "赵六", "13700000006", "0371-6666", "8" },
                new[] { form.VehicleNumber, form.DriverName, form.DriverMobile1, form.DriverMobile2, form.DriverId });
        }

        [Theory]
        [InlineData(88, "审车历史记录详细", 10, "2027-03-01")]
        [InlineData(89, "营运信息办理历史记录详细", 3, "豫交运管410100")]
        [InlineData(91, "GPS缴费历史记录详细", 2, "北斗星通")]
        public void HistoryDetail_ShowsTheVehiclesHistory(int n, string header, int column, string value)
        {
            Ui.Run(() =>
            {
                // The first constructor argument selects which history is shown, and the header
                // and checked column differ per case.
                using (var form = new HistoryDetail(n, "豫A10001", "张三", "1"))
                {
                    var grid = Ui.Find<RadGridView>(form, "radGridViewDetail");
                    Assert.Equal(header, Ui.Find<Label>(form, "labelHeader").Text);
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal("豫A10001", grid.Rows[0].Cells[1].Value);
                    // string.Format applies yyyy-MM-dd only to a DateTime cell and returns text
                    // cells unchanged. So "2027-03-01" and "北斗星通" are both checked by this one
                    // line.
                    Assert.Equal(value, string.Format("{0:yyyy-MM-dd}", grid.Rows[0].Cells[column].Value));
                }
            });
        }

        [Fact]
        public void HistoryDetail_Insurance_NamesTheInsurersFromTheDictionary()
        {
            Ui.Run(() =>
            {
                using (var form = new HistoryDetail(92, "豫A10001", "张三", "1"))
                {
                    var rows = Ui.Find<RadGridView>(form, "radGridViewDetail").Rows;
                    // Columns 3 and 9 hold insurer names. The first row gets both names, and the
                    // second row shows empty strings in both.
                    Assert.Equal(new object[] { "中国人保", "平安保险", "", "" },
                        new[] { rows[0].Cells[3].Value, rows[0].Cells[9].Value, rows[1].Cells[3].Value, rows[1].Cells[9].Value });
                }
            });
        }

        // 运管通: by permit and business number, by plate and colour; the host's stand-in platform answers
        [Theory]
        [InlineData("radButtonSelect", "radTextBoxyunshZH", "610100100003", "radTextBoxYeWuBH", "YH610100002", "陕B24680")]
        [InlineData("radButtonSelect2", "radTextBoxChePaiH", "陕A12345", "radTextBoxChePaiYS", "黄色", "陕A12345")]
        public void FormYGTCheLiang_FindsTheVehicleOnThePlatform(string button, string box1, string text1, string box2, string text2, string plate)
        {
            Ui.Run(() =>
            {
                using (var form = new FormYGTCheLiang())
                {
                    form.Show();
                    Ui.Find<RadTextBox>(form, box1).Text = text1;
                    Ui.Find<RadTextBox>(form, box2).Text = text2;
                    // In the first case the permit and business number lead to 陕B24680; in the
                    // second the plate and colour return the same plate.
                    Ui.Find<RadButton>(form, button).PerformClick();
                    var rows = Ui.Find<RadGridView>(form, "radGridViewData").Rows;
                    Assert.Equal(1, rows.Count);
                    // The cell is read by column name, so the check does not depend on column
                    // order.
                    Assert.Equal(plate, rows[0].Cells["ChePaiHM"].Value);
                }
            });
        }

        [Theory]
        [InlineData("320", "180")]
        [InlineData("abc", "90")]
        public void FormAddFee_ArrearsIsDueLessPaid(string paid, string arrears)
        {
            Ui.Run(() =>
            {
                using (var form = new FormAddFee())
                {
                    Ui.Find<RadTextBox>(form, "radTextBoxShould").Text = "500";
                    // Arrears starts at 90 so the unparsable case can show that the field is left
                    // as it was.
                    Ui.Find<RadTextBox>(form, "radTextBoxArrears").Text = "90";
                    // Typing the paid amount triggers the recalculation: 500 − 320 gives "180",
                    // while "abc" leaves "90".
                    Ui.Find<RadTextBox>(form, "radTextBoxReal").Text = paid;
                    Assert.Equal(arrears, Ui.Find<RadTextBox>(form, "radTextBoxArrears").Text);
                }
            });
        }

        [Fact]
        public void FormAddFee_HandsTheFeeToSaveSuccessed()
        {
            Veh_IncomeFee saved = null;
            Ui.Run(() =>
            {
                using (var form = new FormAddFee())
                {
                    // The callback copies the fee out of the form so it can be checked after
                    // Ui.Run, once the form is disposed.
                    form.SaveSuccessed = fee => saved = fee;
                    form.Show();
                    // Index 2 is expected to yield item code "03" and the name checked below.
                    Ui.Find<RadDropDownList>(form, "radDropDownListType").SelectedIndex = 2;
                    Ui.Find<RadTextBox>(form, "radTextBoxShould").Text = "500";
                    Ui.Find<RadTextBox>(form, "radTextBoxReal").Text = "320";
                    Ui.Find<RadButton>(form, "bthSave").PerformClick();
                }
            });
            // Arrears 180 is derived as 500 − 320. Owner "10000" and CreatedBy "admin" match the
            // company used in the vehicle query and the login name.
            Assert.Equal(new object[] { "03", "审验费", 500m, 320m, 180m, "10000", "admin" },
                new object[] { saved.ItemCode, saved.ItemName, saved.ShouldAmounts, saved.RealAmounts, saved.ArrearsAmounts, saved.Owner, saved.CreatedBy });
        }

        [Fact]
        public void WebApiMethod_ReadsAListTheServerSentCompressed()
        {
            // a server that honours the client's Accept-Encoding and gzips its reply
            var probe = new TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the system choose a free port, which is read and released so
            // HttpListener can claim it.
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/api/";
            probe.Stop();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                // One BeginGetContext serves exactly one request, which is all this test sends.
                server.BeginGetContext(ar =>
                {
                    HttpListenerContext context = server.EndGetContext(ar);
                    byte[] list = Encoding.UTF8.GetBytes("[{\"Id\":1,\"VehicleNumber\":\"豫A10001\"},{\"Id\":2,\"VehicleNumber\":\"豫A10002\"}]");
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.AddHeader("Content-Encoding", "gzip");
                    // Disposing the GZipStream writes the gzip trailer before the response is
                    // closed; closing first would truncate the body.
                    using (var gzip = new GZipStream(context.Response.OutputStream, CompressionMode.Compress))
                        gzip.Write(list, 0, list.Length);
                    context.Response.Close();
                }, null);
                string errMsg;
                string json = WebApiMethod.RequestJsonGetMethod(url + "VehicleInfo/GetVehicleInfoByNum?num=&owner=10000", out errMsg);
                Assert.Equal("", errMsg);
                // The plates can only be read if the client decompressed the body before returning
                // it.
                Assert.Equal(new[] { "豫A10001", "豫A10002" }, JsonUtils.DeserializeJsonToList<VehicleInfo>(json).Select(v => v.VehicleNumber));
            }
        }
    }
}
