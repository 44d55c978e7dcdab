/*
 * Exposes one POST action that passes the bound ReceiptNumber model to
 * ReceiptNumberManage.GetMaxNumberByType and returns its result as 200 OK. Nothing here catches
 * exceptions, so errors go to Web API's default handling.
 */
using System.Net.Http;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public class ReceiptNumberController : ApiController
    {
        ReceiptNumberManage manage = new ReceiptNumberManage();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [HttpPost]
        public IHttpActionResult GetMaxReceiptNumber(ReceiptNumber model)
        {
            return Ok(manage.GetMaxNumberByType(model));
        }
    }
}
