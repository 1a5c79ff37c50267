// Stand-in for the System.Web.Optimization package, which is not served here: only the members
// LanreVex.BackOffice calls to register its bundles.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public interface IBundleBuilder { string BuildBundleContent(Bundle bundle, IEnumerable<string> files); }
    public interface IBundleOrderer { IEnumerable<string> OrderFiles(IEnumerable<string> files); }
    public interface IBundleTransform { string Process(Bundle bundle, IEnumerable<string> files, string content); }

    public class Bundle
    {
        private readonly List<string> _files = new List<string>();

        public Bundle(string virtualPath, params IBundleTransform[] transforms)
        {
            Path = virtualPath;
            Transforms = new List<IBundleTransform>(transforms);
        }

        public string Path { get; private set; }
        public IBundleBuilder Builder { get; set; }
        public IBundleOrderer Orderer { get; set; }
        public IList<IBundleTransform> Transforms { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            _files.AddRange(virtualPaths);
            return this;
        }

        /// <summary>The bundle's text: files in order, built, then run through each transform.</summary>
        public string GenerateContent()
        {
            var files = Orderer != null ? Orderer.OrderFiles(_files).ToList() : _files.OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
            string content = Builder != null ? Builder.BuildBundleContent(this, files)
                : string.Join(Environment.NewLine, files.Select(ReadFile));
            foreach (var transform in Transforms)
                content = transform.Process(this, files, content);
            return content;
        }

        public static string ReadFile(string virtualPath)
        {
            string path = HostingEnvironment.MapPath(virtualPath);
            return path != null && File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle>
    {
        public bool UseCdn { get; set; }

        public Bundle GetBundleFor(string virtualPath)
        {
            return this.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
        public static bool EnableOptimizations { get; set; }
    }
}
