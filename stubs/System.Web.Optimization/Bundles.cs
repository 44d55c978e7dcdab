// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization, not served by any registry):
// the bundle collection and script bundle that BundleConfig.RegisterBundles fills. They only hold
// the bundles and their files; nothing serves or minifies them.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    /// <summary>The files a virtual path joins, in the order included.</summary>
    public class Bundle
    {
        public Bundle(string virtualPath)
        {
            Files = new List<string>();
        }

        public IList<string> Files { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            foreach (var path in virtualPaths)
                Files.Add(path);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle>
    {
    }
}
