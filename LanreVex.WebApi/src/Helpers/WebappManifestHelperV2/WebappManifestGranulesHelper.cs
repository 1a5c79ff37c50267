/*
 * Picks a web app manifest configuration from a granule list. A null or empty list gives null.
 * More than one granule, or an unknown code, gives the default configuration. Each of the six
 * known codes gets its own id, shortcut icon and translated name. All configurations go through
 * WebappManifestHelper, so they share its default colours and use the long name as the short name.
 */
using LanreVex.WebApi.Contracts.v2;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;

namespace LanreVex.WebApi.Helpers.WebappManifestHelperV2
{
    public class WebappManifestGranulesHelper
    {
        public static WebappManifestConfigV2 GetManifestConfig(List<string> granules)
        {
            // Null, not the default configuration, signals that there is no granule to describe,
            // so callers must handle a null result.
            if (granules == null || granules.Count == 0)
                return null;
            if (granules.Count > 1) // not yet supported
                return GetDefaultManifestConfig();

            // Matching is exact and case-sensitive, so "gr_b2b" falls through to the default.
            switch (granules[0])
            {
                case "GR_B2B": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_B2B", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_B2B.png") }, Loc.GetTranslation(Loc.GranuleLogoB2B));
                case "GR_TO": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_TO", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_TO.png") }, Loc.GetTranslation(Loc.GranuleLogoTO));
                case "GR_DT": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_DT", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_DT.png") }, Loc.GetTranslation(Loc.GranuleLogoDT));
                case "GR_WR": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_WR", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_WR.png") }, Loc.GetTranslation(Loc.GranuleLogoWR));
                case "GR_BI": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_BI", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_BI.png") }, Loc.GetTranslation(Loc.GranuleLogoBI));
                case "GR_ST": return WebappManifestHelper.ProduceManifestConfig("SELTATIX_GR_ST", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_ST.png") }, Loc.GetTranslation(Loc.GranuleLogoST));
                default: return GetDefaultManifestConfig();
            }
        }

        private static WebappManifestConfigV2 GetDefaultManifestConfig()
        {
            return WebappManifestHelper.ProduceManifestConfig("SELTATIX_Granules", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_Granules.png") }, Loc.GetTranslation(Loc.GranuleLogoWeb));
        }
    }
}
