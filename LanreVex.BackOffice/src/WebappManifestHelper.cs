/*
 * Builds web app manifest data. Two factories fill WebappManifestConfig and WebappManifestIcon,
 * and ToManifest projects a config into an anonymous object whose snake_case member names match
 * the manifest JSON keys.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice
{
    public class WebappManifestHelper
    {
        /// <summary>
        /// A null shortName falls back to longName, but an empty string is kept as given.
        /// </summary>
        public static WebappManifestConfig ProduceManifestConfig(string id, List<WebappManifestIcon> icons, string longName,
            string shortName = null, string themeColor = "#faaf14", string bckgColor = "#ffffff")
        {
            return new WebappManifestConfig()
            {
                Id = id,
                LongNme = longName,
                ShortName = (shortName == null) ? longName : shortName,
                icons = icons,
                ThemeColor = themeColor,
                BackgroundColor = bckgColor
            };
        }

        public static WebappManifestIcon ProduceManifestIcon(string filename, string mimeType = "image/png", string sizes = "192x192", bool isSpa = false)
        {
            // SPA apps serve icons from the seltatix-ui asset tree and the others from Content, so the
            // same file name resolves to two different URLs.
            return new WebappManifestIcon()
            {
                src = !isSpa ? $"/Content/Images/ShortcutIcons/{filename}" : $"/seltatix-ui/assets/logo/shortcuts/{filename}",
                type = mimeType,
                sizes = sizes
            };
        }
        /// <summary>
        /// display, start_url, description and related_applications are fixed; only id, the names,
        /// the colours and the icons come from the config. Icons pass through as they are, and
        /// their lower-case src, type and sizes properties already match the manifest keys.
        /// </summary>
        public static object ToManifest(WebappManifestConfig manifest)
        {
            return new
            {
                id = manifest.Id,
                name = manifest.LongNme,
                short_name = manifest.ShortName,
                display = "standalone",
                start_url = "/",
                theme_color = manifest.ThemeColor,
                background_color = manifest.BackgroundColor,
                icons = manifest.icons,
                description = "",
                related_applications = new { platform = "Telbevia" }
            };
        }
    }
}
