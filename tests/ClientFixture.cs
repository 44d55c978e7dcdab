using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TMS.Client;
using TMS.Core.Client.Manage;
using TMS.Core.DataService;
using TMS.Core.Utility;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// The real server host (scripts/server-start.sh) on the port of the tests' WebApiUrl, on a fresh database
    /// with two vehicles and the first one's history; the WinForms client signs in against it.
    /// </summary>
    public class ClientHostFixture : IDisposable
    {
        /// <summary>
        /// Vehicle 1 has a row in each history table and two insurance rows; vehicle 2 has none.
        /// </summary>
        private const string TestData = @"
INSERT INTO VehicleInfo (Id, VehicleNumber, Name, Phone, Tel, Address, VehicleType, Status, Owner, LossMark) VALUES
(1, '豫A10001', '张三', '13900000001', '0371-1111', '郑州市金水路1号', '货车', 1, '10000', 0),
(2, '豫A10002', '李四', '13900000002', '0371-2222', '洛阳市中州路2号', '货车', 1, '10000', 0);
INSERT INTO Veh_PropertyLicense (VehicleId, VehicleModel, FrameNumber, EngineNumber, TotalWeight, Status, Owner) VALUES (1, '解放J6', 'LFV1', 'E1', 18000, 1, '10000');
INSERT INTO Veh_CheckPrefessional (VehicleId, Veh_VehicleNumber, Veh_DLWorkDate, Veh_DLNewDate, Status, Owner, CreatedBy) VALUES (1, '豫A10001', '2026-03-01 00:00:00', '2027-03-01 00:00:00', 1, '10000', 'admin');
INSERT INTO Veh_OperationProfessional (VehicleId, Veh_VehicleNumber, ProcessNum, OperationNumber, Status, Owner) VALUES (1, '豫A10001', 'P1', '豫交运管410100', 1, '10000');
INSERT INTO GPSPrefessional (VehicleId, VehicleNumber, ServiceProvider, Money, Status, Owner) VALUES (1, '豫A10001', '北斗星通', 600, 1, '10000');
INSERT INTO Veh_IPrefessional (VehicleId, Veh_VehicleNumber, TFICompany, BICompany, Status, Owner) VALUES
(1, '豫A10001', '01', '02', 1, '10000'), (1, '豫A10001', '99', '', 1, '10000');";

        private readonly string root;
        private readonly string runDir;
        private readonly string port;

        public ClientHostFixture()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            // This walks up from the output folder to the repository root. If no ancestor holds
            // the script, root becomes null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "scripts", "server-start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The host listens on the port the client's WebApiUrl calls.
            port = new Uri(Program.WebApiUrl).Port.ToString();
            // A fresh folder per fixture means every run starts on its own database.
            runDir = Path.Combine(Path.GetTempPath(), "tms-client-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(runDir, "data"));
            // The database must exist before the start script launches the host.
            ApiFixture.MakeDatabase(Path.Combine(runDir, "data", "tms.db"), TestData);
            // After a failed start the stop script still clears whatever started, and the folder
            // stays for inspection.
            if (Script("server-start.sh") != 0)
            {
                Script("server-stop.sh");
                throw new InvalidOperationException("the server host did not start; see " + runDir);
            }
            string message;
            User = new UserManage().UserLogin("admin", "admin123", out message);
        }

        public Sys_User User { get; private set; }

        /// <summary>A list from the server, as the callers of the dialogs fetch it.</summary>
        public List<T> Get<T>(string path) where T : class
        {
            string errMsg;
            string json = WebApiMethod.RequestJsonGetMethod(Program.WebApiUrl + path, out errMsg);
            // An empty error message means the request succeeded.
            Assert.Equal("", errMsg);
            return JsonUtils.DeserializeJsonToList<T>(json);
        }

        private int Script(string name)
        {
            var start = new ProcessStartInfo("bash", Path.Combine(root, "scripts", name)) { UseShellExecute = false };
            start.EnvironmentVariables["TMS_PORT"] = port;
            start.EnvironmentVariables["TMS_RUN_DIR"] = runDir;
            // the host's own stand-ins of the outside services, on the port after it (clear of the tests' 18618/18619)
            start.EnvironmentVariables["TMS_STUBS_PORT"] = (int.Parse(port) + 1).ToString();
            using (Process process = Process.Start(start))
            {
                // This blocks until the script exits, so the start script must return once the
                // host is up.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public void Dispose()
        {
            Script("server-stop.sh");
            // A file still held open leaves the folder behind instead of failing the run.
            try { Directory.Delete(runDir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Every class in the "client" collection shares one host and one signed-in user.
    /// </summary>
    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientHostFixture>
    {
    }

    /// <summary>Forms run on their own STA thread; keys and mouse come through X (xdotool), as a user's do.</summary>
    internal static class Ui
    {
        public static void Run(Action action)
        {
            Exception error = null;
            // The error is caught on the STA thread and rethrown on the test thread with its
            // original stack.
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the form did not finish");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Single throws when the name matches no control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the dialog and picks the second row of its grid: Down and a key, or a double-click.</summary>
        public static DialogResult PickSecondRow(Form form, string gesture)
        {
            var grid = Find<DataGridView>(form, "radGridView1");
            // After 20 s the dialog is closed, so ShowDialog returns Cancel even when the gesture
            // missed.
            var closer = new System.Windows.Forms.Timer { Interval = 20000 };
            closer.Tick += (s, e) => form.Close();
            form.Shown += (s, e) =>
            {
                closer.Start();
                // Column 0, row 1 is the second row. The pointer goes to its centre in screen
                // coordinates.
                Rectangle cell = grid.GetCellDisplayRectangle(0, 1, false);
                Point p = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                string[] steps = gesture == "double-click"
                    ? new[] { "mousemove --sync " + p.X + " " + p.Y, "click --repeat 2 --delay 100 1" }
                    : new[] { "windowfocus --sync " + form.Handle.ToInt64(), "key Down", "key " + gesture };
                // xdotool runs on its own thread so the UI thread stays free to handle the input
                // it sends.
                new Thread(() =>
                {
                    foreach (string step in steps)
                        Process.Start(new ProcessStartInfo("xdotool", step) { UseShellExecute = false }).WaitForExit();
                }).Start();
            };
            DialogResult result = form.ShowDialog();
            closer.Dispose();
            return result;
        }
    }
}
