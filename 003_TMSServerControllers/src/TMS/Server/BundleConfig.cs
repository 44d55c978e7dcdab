/*
 * Registers one script bundle, served at ~/Scripts/js, that contains only the minified jQuery
 * file.
 */
using System.Web;
using System.Web.Optimization;

namespace TMS.Server
{
    public class BundleConfig
    {
        public static void RegisterBundles(BundleCollection bundles)
        {
            bundles.Add(new ScriptBundle("~/Scripts/js").Include(
                      "~/Scripts/jQuery/jquery-1.12.1.min.js"));
        }
    }
}
