/*
 * Runs the login form, then opens each vehicle-related dialog in turn with lists fetched from the
 * web API, and prints what each dialog returns. Every request goes through GetList, which yields
 * an empty list on failure, so a dialog still opens, just with no rows. Later steps need
 * Program.LoginUser.Owner, so nothing runs unless login set the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TMS.Client.Driver;
using TMS.Client.ProfessionalManage;
using TMS.Client.Vehicle;
using TMS.Client.YGTmanage;
using TMS.Core.DataService;
using TMS.Core.Utility;

namespace TMS.Client.Example
{
    /// <summary>
    /// 示例：充当车辆对话框的调用方。登录后用服务器的数据依次打开各对话框，并打印每个对话框的返回。
    /// </summary>
    static class VehicleDialogsExample
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Application.Run blocks until the login form closes; success is then read from
            // Program.LoginUser instead of the form's DialogResult.
            Application.Run(new LoginForm());
            if (Program.LoginUser == null)
            {
                Console.WriteLine("未登录");
                return;
            }
            string owner = Program.LoginUser.Owner;
            Console.WriteLine("登录用户：{0}，角色 {1} 个，菜单 {2} 个", Program.LoginUser.UserName,
                Program.LoginUserRoles == null ? 0 : Program.LoginUserRoles.Count, Program.LoginUserMenus == null ? 0 : Program.LoginUserMenus.Count);

            // 选择车辆，再看它的审车、营运、GPS、保险历史
            List<VehicleInfo> vehicles = GetList<VehicleInfo>("VehicleInfo/GetVehicleInfoByNum?num=&owner=" + owner, "", "GET");
            using (var form = new VehicleSelListFrm(vehicles))
            {
                DialogResult result = form.ShowDialog();
                Console.WriteLine("VehicleSelListFrm: {0} {1} {2} {3} {4} {5} {6}", result, form.VehicleNumber, form.CheZhuName,
                    form.CheZhuMobile1, form.CheZhuMobile2, form.CheZhuAddress, form.VehicleId);
                // History dialogs open only when a vehicle was chosen with OK, one dialog for each
                // of 88, 89, 91 and 92, each given the selection's VehicleNumber, CheZhuName and
                // VehicleId.
                foreach (int n in result == DialogResult.OK ? new[] { 88, 89, 91, 92 } : new int[0])
                {
                    using (var history = new HistoryDetail(n, form.VehicleNumber, form.CheZhuName, form.VehicleId))
                    {
                        Console.WriteLine("HistoryDetail {0}: {1}", n, history.ShowDialog());
                    }
                }
            }

            // 选择押运员
            List<Drv_SuperCargoInfo> superCargos = GetList<Drv_SuperCargoInfo>("SuperCargo/GetSuperCargoInfo", Newtonsoft.Json.JsonConvert.SerializeObject(new Drv_SuperCargoInfo { Owner = owner }), "POST");
            // The super-cargo list was fetched by POST with a JSON object that sets only Owner as
            // the filter.
            using (var form = new SuperCargoSelListFrm(superCargos))
            {
                DialogResult result = form.ShowDialog();
                Console.WriteLine("SuperCargoSelListFrm: {0} {1} {2} {3} {4} {5}", result, form.VehicleNumber, form.DriverName,
                    form.DriverMobile1, form.DriverMobile2, form.DriverId);
            }

            // 运管通车辆查询（窗口没有标题栏，Esc 关闭）
            using (var form = new FormYGTCheLiang())
            {
                // KeyPreview sends key presses to the form first, so Esc closes it whichever
                // control has focus.
                form.KeyPreview = true;
                form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
                Console.WriteLine("FormYGTCheLiang: {0}", form.ShowDialog());
            }

            // 添加收费项目
            using (var form = new FormAddFee())
            {
                // SaveSuccessed receives the saved fee; the handler prints it and closes the form,
                // which ends ShowDialog.
                form.SaveSuccessed = fee =>
                {
                    Console.WriteLine("FormAddFee.SaveSuccessed: {0} {1} 应收 {2} 实收 {3} 欠款 {4} {5}", fee.ItemCode, fee.ItemName,
                        fee.ShouldAmounts, fee.RealAmounts, fee.ArrearsAmounts, fee.CreatedBy);
                    form.Close();
                };
                Console.WriteLine("FormAddFee: {0}", form.ShowDialog());
            }

            using (var form = new LookFull())
            {
                Console.WriteLine("LookFull: {0}", form.ShowDialog());
            }
        }

        /// <summary>
        /// 向服务器取列表；请求失败时打印服务器的错误并返回空列表
        /// </summary>
        private static List<T> GetList<T>(string path, string body, string method) where T : class
        {
            // Both request methods assign errMsg through out; any text in it counts as failure.
            string errMsg;
            // Only the exact string GET selects a GET request; any other method string posts the
            // body.
            string json = method == "GET"
                ? WebApiMethod.RequestJsonGetMethod(Program.WebApiUrl + path, out errMsg)
                : WebApiMethod.RequestJsonPostMethod(Program.WebApiUrl + path, body, out errMsg);
            if (errMsg != "")
            {
                Console.WriteLine("{0}: {1}", path, errMsg);
                return new List<T>();
            }
            // A null from deserializing also becomes an empty list, so this method never returns
            // null.
            return JsonUtils.DeserializeJsonToList<T>(json) ?? new List<T>();
        }
    }
}
