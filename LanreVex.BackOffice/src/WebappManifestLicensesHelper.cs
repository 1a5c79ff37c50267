/*
 * Maps a license type to the settings of a web app manifest by passing fixed values to
 * WebappManifestHelper: an identifier, a list with one icon file, a long and a short name, and two
 * colour codes. The isSpa flag is only forwarded to the icon builder and changes nothing else in
 * the result.
 */
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice
{
    public class WebappManifestLicensesHelper
    {
        /// <summary>
        /// Returns the manifest for one license type; any type not listed, including new enum
        /// values, gets the Web Light manifest.
        /// </summary>
        public static WebappManifestConfig GetManifestConfig(LicenseType lt, bool isSpa = false)
        {

            // Every branch returns, so no case falls through. In each one, the identifier suffix
            // and the icon file suffix use the same two-letter code, the long name is the short
            // name followed by " PANTHEON", and the second colour is "#ffffff".
            switch (lt)
            {
                // CM is the only case whose names do not begin with "Web".
                case LicenseType.CM:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_CM", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_CM.png",isSpa:isSpa) },
                        "Chronos Mini PANTHEON","Chronos Mini", "#e84133", "#ffffff");
             
                case LicenseType.WT:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WT", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WT.png",isSpa:isSpa) },
                        "Web Terminal PANTHEON","Web Terminal","#10ab9d", "#ffffff");
                case LicenseType.WG:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WG", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WG.png",isSpa:isSpa) },
                        "Web Public Service PANTHEON","Web Public Service", "#b80e80", "#ffffff");
                // The WS and WF icons ignore isSpa, so they always resolve under the non-SPA
                // Content path.
                case LicenseType.WS:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WS", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WS.png") },
                        "Web Small Enterprise PANTHEON", "Web Small Enterprise", "#2d69a7", "#ffffff");
                // WM uses the same first colour as WS, "#2d69a7", so apart from isSpa the two
                // differ only in identifier, icon and names.
                case LicenseType.WM:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WM", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WM.png",isSpa:isSpa) },
                        "Web Medium Enterprise PANTHEON","Web Medium Enterprise", "#2d69a7", "#ffffff");
                case LicenseType.WF:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WF", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WF.png") },
                        "Web Manufacture PANTHEON","Web Manufacture","#00a69a", "#ffffff");
                // For example, LicenseType.WR gives "SELTATIX_WR", "Shortcut_License_WR.png", "Web
                // Retail PANTHEON", "Web Retail", "#ef7d00" and "#ffffff".
                case LicenseType.WR:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WR", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WR.png",isSpa:isSpa) },
                        "Web Retail PANTHEON","Web Retail","#ef7d00", "#ffffff");
               
               case LicenseType.WP:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WP", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WP.png",isSpa:isSpa) },
                        "Web Legal PANTHEON","Web Legal","#B70E80", "#ffffff");
                
                // The fallback keeps the same colours as the ProduceManifestConfig defaults, so a
                // missing case still gets a complete manifest.
                default:
                    // No case label uses the "WL" code, so this manifest is reached only through
                    // the fallback.
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WL", new List<WebappManifestIcon> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WL.png",isSpa:isSpa) },
                        "Web Light PANTHEON","Web Light", "#faaf14", "#ffffff");
            }
        }
    }
}
