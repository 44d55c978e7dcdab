/*
 * Serves one GET action that returns the attachment list for a vehicle id and owner from
 * AttachmentManage. On any exception it logs the error through log4net and returns null instead of
 * an error response.
 */
using log4net;
using System;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;

namespace TMS.Server.Controllers
{
    public class AttachmentController : ApiController
    {
        private AttachmentManage _manage = new AttachmentManage();
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        [HttpGet]
        public IHttpActionResult GetAttachMentList(long vehicleId, string owner)
        {
            try
            {

                return Ok(_manage.GetAttachMentList(vehicleId, owner));
            }
            catch (Exception ex)
            {

                log.Error("读取附件列表异常：", ex);
                return null;
            }
        }
    }
}
