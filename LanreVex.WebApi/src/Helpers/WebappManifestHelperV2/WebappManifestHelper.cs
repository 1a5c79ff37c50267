/*
 * Builds manifest configuration and icon objects with shared defaults. ToManifest turns a
 * configuration into an anonymous object whose property names are the web app manifest's JSON
 * keys, ready for serialization.
 */
using System.Collections.Generic;
using System;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Helpers.WebappManifestHelperV2
{
    public class WebappManifestHelper
    {
        /// <summary>
        /// shortName falls back to longName when it is omitted or null; the colours default to a
        /// #faaf14 theme and a #ffffff background.
        /// </summary>
        public static WebappManifestConfigV2 ProduceManifestConfig(string id, List<WebappManifestIconV2> icons, string longName, string shortName = null, string themeColor = "#faaf14", string bckgColor = "#ffffff")
        {
            return new WebappManifestConfigV2()
            {
                Id = id,
                LongNme = longName,
                ShortName = shortName ?? longName,
                icons = icons,
                ThemeColor = themeColor,
                BackgroundColor = bckgColor
            };
        }

        /// <summary>
        /// filename is appended to a fixed shortcuts asset path as is. The icon defaults to PNG at
        /// 192x192.
        /// </summary>
        public static WebappManifestIconV2 ProduceManifestIcon(string filename, string mimeType="image/png", string sizes="192x192")
        {
            return new WebappManifestIconV2()
            {
                Src = "/seltatix-ui/assets/logo/shortcuts/" + filename,
                Type = mimeType,
                Sizes = sizes
            };
        }

        /// <summary>
        /// display, start_url, description and categories are fixed here and are not taken from the
        /// configuration.
        /// </summary>
        public static object ToManifest(WebappManifestConfigV2 manifest)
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
                categories = new[] { "Telbevia" }
            };
        }
    }
}
