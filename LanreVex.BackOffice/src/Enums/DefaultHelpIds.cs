/*
 * Static lookup tables of help topic ids, one keyed by licence type and one by granule code, each
 * entry giving a Guide id and a UserManual id. SiteHelpService reads them to pick a default topic
 * when a caller supplies no help id.
 */
using static LanreVex.BackOffice.Enums.LicenseTypes;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Guide supplies the default for the example help URL and UserManual the default for the main
    /// help URL.
    /// </summary>
    public class HelpDocs
    {
        public string Guide { get; set; }
        public string UserManual { get; set; }
    }
    public static class DefaultHelpIds
    {
        /// <summary>
        /// Only SELTATIX, WT and WP have defaults; other licence types fall back to the fixed topic id
        /// in SiteHelpService.
        /// </summary>
        public static readonly Dictionary<LicenseType, HelpDocs> DefaultLicenceHelpIds = new Dictionary<LicenseType, HelpDocs>
        {
            { LicenseType.SELTATIX, new HelpDocs {Guide = "1007236", UserManual = "1000000133" }},
            { LicenseType.WT , new HelpDocs {Guide = "1000005887", UserManual = "1000005888" }},
            { LicenseType.WP , new HelpDocs {Guide = "1000005888" , UserManual = "1000006322" }},
        };
        
        /// <summary>
        /// Keys match the granule codes ranked in SiteHelpService; a granule missing here gives no
        /// default, and the licence table is tried next.
        /// </summary>
        public static readonly Dictionary<string, HelpDocs> DefaultGranuleHelpIds = new Dictionary<string, HelpDocs>
        {
           {"GR_WR", new HelpDocs {Guide = "1000005834", UserManual = "1000004093" }},
           {"GR_TO", new HelpDocs {Guide = "1000006139", UserManual = "1000004092" }},
           {"GR_DT", new HelpDocs {Guide = "1000005924", UserManual = "1000004094"}},
           {"GR_BI", new HelpDocs {Guide = "1000005923", UserManual = "1000004096" }},
           {"GR_B2B", new HelpDocs {Guide = "1000005922", UserManual = "1000004095"}},
           {"GR_ST", new HelpDocs {Guide = "1000005842", UserManual = "1000005945"}},
           {"GR_IOS", new HelpDocs {Guide = "1000005902", UserManual = "1000005948"}},
           {"GR_IN", new HelpDocs {Guide = "1000005947", UserManual = "1000005949" }},
        };
    }
}
