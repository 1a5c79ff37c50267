/*
 * Describes web-app manifest settings: an id, long and short names, theme and background colors,
 * and icons. Each icon has a src, sizes and type, and the lower-case names icons, src, sizes and
 * type match the web app manifest member names.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class WebappManifestConfig
    {
        public string Id { get; set; }
        public string LongNme { get; set; }
        public string ShortName { get; set; }
        public string ThemeColor { get; set; }
        public string BackgroundColor { get; set; }
        public List<WebappManifestIcon> icons { get; set; }
    }

    public class WebappManifestIcon
    {
        public string src { get; set; }
        public string sizes { get; set; }
        public string type { get; set; }
    }
}
