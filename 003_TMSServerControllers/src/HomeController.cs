/*
 * Serves the MVC Index page by rendering its default view.
 */
using System.Web.Mvc;

namespace TMS.Server.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
