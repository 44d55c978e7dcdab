/*
 * Serves vehicle warning messages. A logged POST hands a positional condition array to
 * WarningMsgManage, a POST pages a company's warnings over a date range, and a GET lists warnings
 * for one vehicle. Only GetWarningMsgTable writes a log entry, using the address and username that
 * writeLog reads from headers. The other two return the manager's result models directly.
 */
using System;
using System.Web.Http;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
using Newtonsoft.Json.Linq;
using TMS.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace TMS.Server.Controllers
{
    public class WarningMsgController : ApiController
    {
         /// <summary>
         /// Builds [address, username] from the first value of the "ipAdress" and "username"
         /// headers, falling back to fixed text when either is absent.
         /// </summary>
         public IList<string> writeLog()
         {
             IEnumerable<string> ipAdress;
             IEnumerable<string> uname;

             IList<string> logCL = new List<string>();
             string adress = "未能获取到客户端ip";
             string username = "获取用户信息失败";

             Request.Headers.TryGetValues("ipAdress", out ipAdress);
             Request.Headers.TryGetValues("username", out uname);

             if (ipAdress != null && ipAdress.Count() > 0)
             {
                 adress = ipAdress.First();
             }

             if (uname != null && uname.Count() > 0)
             {
                 username = uname.First().ToString();
             }
             logCL.Add(adress);
             logCL.Add(username);
             return logCL;
         }
        WarningMsgManage manage = new WarningMsgManage();
        SystemManagement _sys = new SystemManagement();
          /// <summary>
        /// 获取维护预警信息
        /// </summary>
        /// <param name="waringConditions">搜索条件:按顺序依次为:以下内容
        /// 1.车牌号，2.预警名称,3:modify to "机动车号牌、证照种类" 相关类型 ,4-5:START和END结束日期；
        /// </param>
        [HttpPost]
        public IHttpActionResult GetWarningMsgTable(Object[] waringConditions)
        {
            _sys.createSysLog("获取预警提醒信息", "预警提醒表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取预警提醒信息成功");
            // The array is passed unchanged, so the manager alone decides what each position
            // means.
            return Ok(manage.GetWarningMsgTable(waringConditions));
        }
        //获取车管家预警
        /// <summary>
        /// 根据时间查询预警
        /// </summary>
        /// <param name="companyId">公司ID</param>
        /// <param name="dateStart">起始时间</param>
        /// <param name="dateEnd">结束时间</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns></returns>
        [HttpPost]
        public apiListJObjectModel FindWaningByDate([FromBody]object jsonQuery)
        {
            // The body is turned back into text and re-parsed as a JSON object. All five values
            // stay strings, page values included, so converting them to numbers is left to
            // FindWaningByDate. Missing keys become empty strings.
            JObject jo = JObject.Parse(Convert.ToString(jsonQuery));
            string companyId = Convert.ToString(jo["companyId"]);
            string dateStart = Convert.ToString(jo["dateStart"]);
            string dateEnd = Convert.ToString(jo["dateEnd"]);
            string pageNum = Convert.ToString(jo["pageNum"]);
            string pageSize = Convert.ToString(jo["pageSize"]);
            return manage.FindWaningByDate(companyId, dateStart, dateEnd, pageNum, pageSize);
        }

        /// <summary>
        /// companyId and vehiclenumber come from the query string. This action writes no log entry.
        /// </summary>
        [HttpGet]
        public apiListDataTableModel FindWaningByVnumber(string companyId, string vehiclenumber)
        {
            return manage.FindWaningByVnumber(companyId, vehiclenumber);
        }

    }
}
