/*
 * Builds a web app manifest configuration from a list of granule codes. One known code gets its
 * own name, a 192x192 PNG shortcut icon and a localized title. Several codes, or one unknown code,
 * fall back to the shared granules manifest, and a null or empty list gives null. Every branch
 * passes the same two hex colours and a null fourth argument to
 * WebappManifestHelper.ProduceManifestConfig, and every branch forwards isSpa to the icon.
 */
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;

namespace LanreVex.BackOffice
{
    public class WebappManifestGranulesHelper
    {
        /// <summary>
        /// Способ задать полноценный манифест на основе гранул.
        /// </summary>
        public static WebappManifestConfig GetManifestConfig(List<string> granules, bool isSpa = false)
        {
            // A null or empty list returns null instead of the default manifest, so callers must
            // handle a null config.
            if (granules == null || granules.Count == 0) return null;

            // With two or more granules, no single granule's branding is picked. For example,
            // ["GR_B2B", "GR_TO"] gets the SELTATIX_Granules default even though both codes are
            // known.
            if (granules.Count > 1) return GetDefaultManifestConfig(isSpa);

            // Codes are matched as exact, case-sensitive strings, so "gr_b2b" falls through to the
            // default branch.
            switch (granules[0])
            {
                case "GR_B2B":
                    // Each case passes a name, a one-icon list, a translated title, null and two
                    // colours. Only the name suffix, the icon file name and the translation key
                    // change from case to case.
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_B2B",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_B2B.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoB2B),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                case "GR_TO":
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_TO",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_TO.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoTO),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                case "GR_DT":
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_DT",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_DT.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoDT),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                case "GR_WR":
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_WR",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_WR.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoWR),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                case "GR_BI":
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_BI",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_BI.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoBI),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                case "GR_ST":
                    return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_GR_ST",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_GR_ST.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoST),
                        null,
                        "#faaf14",
                        "#ffffff"
                    );

                // An unknown single code gets the same result as a multi-granule list.
                default:
                    return GetDefaultManifestConfig(isSpa);
            }
        }

        /// <summary>
        /// Shared fallback used by two branches, with the combined granules name, icon and
        /// translated title. Both callers pass their own isSpa value, so the false default is not
        /// relied on here.
        /// </summary>
        private static WebappManifestConfig GetDefaultManifestConfig(bool isSpa = false)
        {
            return WebappManifestHelper.ProduceManifestConfig(
                        "SELTATIX_Granules",
                        new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_Granules.png", "image/png", "192x192", isSpa) },
                        Loc.GetTranslation(Loc.GranuleLogoWeb),
                        null,
                        "#faaf14",
                        "#ffffff");
        }
    }
}
