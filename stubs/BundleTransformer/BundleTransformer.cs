// Stand-in for the BundleTransformer.Core package, which is not served here: only the builder,
// orderer and transformers that LanreVex.BackOffice's BundleConfig creates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Optimization;

namespace BundleTransformer.Core.Builders
{
    /// <summary>Builds nothing: the bundle's transformer joins the files.</summary>
    public class NullBuilder : IBundleBuilder
    {
        public string BuildBundleContent(Bundle bundle, IEnumerable<string> files) { return string.Empty; }
    }
}

namespace BundleTransformer.Core.Orderers
{
    /// <summary>Keeps the files in the order they were included.</summary>
    public class NullOrderer : IBundleOrderer
    {
        public IEnumerable<string> OrderFiles(IEnumerable<string> files) { return files; }
    }
}

namespace BundleTransformer.Core.Transformers
{
    /// <summary>Joins the bundle's files, each on its own lines.</summary>
    public abstract class TransformerBase : IBundleTransform
    {
        protected abstract string Separator { get; }

        public string Process(Bundle bundle, IEnumerable<string> files, string content)
        {
            return string.Join(Separator, files.Select(Bundle.ReadFile));
        }
    }

    public class StyleTransformer : TransformerBase
    {
        protected override string Separator { get { return Environment.NewLine; } }
    }

    public class ScriptTransformer : TransformerBase
    {
        protected override string Separator { get { return ";" + Environment.NewLine; } }
    }
}
