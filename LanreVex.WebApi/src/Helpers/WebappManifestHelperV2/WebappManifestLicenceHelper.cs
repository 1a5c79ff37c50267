/*
 * Maps a licence type to a manifest configuration with its own id, shortcut icon, long and short
 * display names and theme colour, all with a white background and all built through
 * WebappManifestHelper. Each id and icon file name embeds the enum member's name. Each long name
 * is the short name followed by a common suffix.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Enums.LicenceTypes;

namespace LanreVex.WebApi.Helpers.WebappManifestHelperV2
{
    public class WebappManifestLicenceHelper
    {
        public static WebappManifestConfigV2 GetManifestConfig(LicenceType lt)
        {
            // Every case returns directly, so case order does not matter. WS and WM share the same
            // theme colour.
            switch (lt)
            {
                // Display names are literal strings here, not translations as in the granule
                // configurations.
                case LicenceType.CM: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_CM", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_CM.png") }, "Chronos Mini PANTHEON", "Chronos Mini", themeColor: "#e84133", bckgColor: "#ffffff");
                case LicenceType.WT: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WT", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WT.png") }, "Web Terminal PANTHEON", "Web Terminal", themeColor: "#10ab9d", bckgColor: "#ffffff");
                case LicenceType.WG: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WG", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WG.png") }, "Web Public Service PANTHEON", "Web Public Service", themeColor: "#b80e80", bckgColor: "#ffffff");
                case LicenceType.WS: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WS", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WS.png") }, "Web Small Enterprise PANTHEON", "Web Small Enterprise", themeColor: "#2d69a7",bckgColor: "#ffffff");
                case LicenceType.WM: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WM", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WM.png") }, "Web Medium Enterprise PANTHEON", "Web Medium Enterprise", themeColor: "#2d69a7", bckgColor: "#ffffff");
                case LicenceType.WF: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WF", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WF.png") }, "Web Manufacture PANTHEON", "Web Manufacture", themeColor:"#00a69a", bckgColor: "#ffffff");
                case LicenceType.WR: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WR", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WR.png") }, "Web Retail PANTHEON", "Web Retail", themeColor: "#ef7d00", bckgColor: "#ffffff");
                case LicenceType.WP: return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WP", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WP.png") }, "Web Legal PANTHEON", "Web Legal", themeColor:"#B70E80", bckgColor:"#ffffff");
                // Undefined, WL and any other value get the WL configuration, including an integer
                // cast to LicenceType that matches no member. Its theme colour equals the helper's
                // default.
                case LicenceType.Undefined:
                case LicenceType.WL:
                default:
                    return WebappManifestHelper.ProduceManifestConfig("SELTATIX_WL", new List<WebappManifestIconV2> { WebappManifestHelper.ProduceManifestIcon("Shortcut_License_WL.png") }, "Web Light PANTHEON", "Web Light", themeColor: "#faaf14", bckgColor: "#ffffff");
            }
        }
    }
}
