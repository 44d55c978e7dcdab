/*
 * Exposes one Web API action that takes a list of Peccancy records from the request body and hands
 * it to PeccancyManage.savePeccancyHistory, returning that result as 200 OK.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage.VehicleManage;

namespace TMS.Server.Controllers
{
    public class PeccancyController : ApiController
    {
        PeccancyManage _PeccancyManage = new PeccancyManage();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public IHttpActionResult savePeccancyHistory([FromBody] IList<Peccancy> list)
        {
            try
            {
                // A missing or unreadable body binds to null and gets 404 instead of reaching the
                // manager.
                if (list == null) {
                    return NotFound();
                }
                return Ok( _PeccancyManage.savePeccancyHistory(list));
            }
            catch (Exception e)
            {
                // The whole exception goes to log4net, and the action then returns null.
                log.Error("错误信息：", e);
                return null;
            }
        }
    }
}
