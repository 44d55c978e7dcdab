/*
 * Web API actions that read balance-sheet rows for an owner and year, insert a row, and update a
 * row, each delegating to BlanceSheetManage. Each action writes a success entry through
 * createSysLog before calling the manager. On an exception it writes a failure entry in the catch
 * and rethrows, so the error response comes from Web API's own exception handling rather than from
 * this controller.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
namespace TMS.Server.Controllers
{
    public class BlanceSheetController : ApiController
    {
        private BlanceSheetManage Manage = new BlanceSheetManage();
        private TMS.Core.Server.Manage.SystemManagement _sys = new TMS.Core.Server.Manage.SystemManagement();
        /// <summary>
        /// Reads the headers the same way as the other controllers: index 0 holds the client IP
        /// from the ipAdress header and index 1 the user name from the username header, with
        /// fallback text when either is missing.
        /// </summary>
        public IList<string> writeLog()
        {
            IList<string> list = new List<string>();
            IEnumerable<string> values;//客户端ip
            IEnumerable<string> values1;//操作员名称
            string ipAdress = "未能获取到客户端ip";
            string userName = "获取用户信息失败";
            if (base.Request.Headers.TryGetValues("ipAdress", out values) && (values.Count() > 0))
            {
                ipAdress = values.First();
            }

            if (base.Request.Headers.TryGetValues("username", out values1) && (values1.Count() > 0))
            {
                userName = values1.First();
            }
            list.Add(ipAdress);
            list.Add(userName);

            return list;
        }

        [HttpGet]
        public IHttpActionResult GetBlanceSheet(string Owner, string Year)
        {
            try
            {
                _sys.createSysLog("获取资产负债", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取资产负债功能成功");
                // Owner and Year reach the manager as the raw query strings, unparsed.
                IList<Finance_BlanceSheet> BlanceSheetList = Manage.GetblanceSheet(Owner, Year);
                return Ok(BlanceSheetList);
            }
            catch (Exception)
            {
                _sys.createSysLog("资产负债", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取资产负债功能失败");
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        [HttpPost]
        public IHttpActionResult AddBlanceSheet([FromBody]TMS.Core.DataService.Finance_BlanceSheet model)
        {
            try
            {
                _sys.createSysLog("增加负债功能", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "新增资产负债功能成功");
                // The string the manager returns becomes the response body.
                string BlanceSheet = Manage.Insert(model);
                return Ok(BlanceSheet);
            }
            catch (Exception)
            {
                _sys.createSysLog("增加负债功能", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "新增资产负债功能失败");
                throw;
            }
        }
        [HttpPost]
        public IHttpActionResult UpdateBlanceSheet([FromBody]TMS.Core.DataService.Finance_BlanceSheet model)
        {
            try
            {
                _sys.createSysLog("更新负债功能", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "更新资产负债功能成功");
                string BlanceSheet = Manage.Update(model);
                return Ok(BlanceSheet);
            }
            catch (Exception)
            {
                _sys.createSysLog("更新负债功能", "资产负债表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "更新资产负债功能失败");
                throw;
            }
        }
    }
}
