/*
 * Builds help-page URLs for back-office controllers from the signed-in user's granules, falling
 * back to their licence type. SetHelpUrl and SetExampleHelpUrl replace a missing id with a default
 * from GetDefaultHelp, then store the result of GetHelpUrl in the controller's ViewBag. GetHelpUrl
 * fills the {lic} and {helpId} placeholders of a localized template. Granules and licence are read
 * afresh from IAuthInfo and CurrentUser on every call, and the lookup maps are never changed after
 * construction.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SiteHelpService : ISiteHelpService
    {
        private readonly IAuthInfo _authInfo;
        /// <summary>
        /// Licence type to URL segment. GetHelpUrl indexes this directly, so every type GetLicence
        /// can return, including Unknown from its catch, needs an entry or a KeyNotFoundException
        /// is thrown.
        /// </summary>
        private Dictionary<LicenseType, string> LicenceLicMap = new Dictionary<LicenseType, string>
        {
            {LicenseType.SELTATIX,"WL"},
            {LicenseType.WT, "WT" },
            {LicenseType.WP, "WP" },
            {LicenseType.CM,"WL" },
            {LicenseType.WF,"WL" },
            {LicenseType.WG,"WL" },
            {LicenseType.WM,"WL" },
            {LicenseType.WR,"WL" },
            {LicenseType.WS,"WL" },
            {LicenseType.Unknown,"WL" },
        };
        /// <summary>
        /// Granule code to URL segment; GR_IOS maps to "GR__IO" rather than following the pattern
        /// of the other entries.
        /// </summary>
        private Dictionary<string, string> GranuleLicMap = new Dictionary<string, string>
        {
            { "GR_WR" , "GR__WR" },
            { "GR_TO" , "GR__TO" },
            { "GR_DT" , "GR__DT" },
            { "GR_BI" , "GR__BI" },
            { "GR_B2B" , "GR__B2B" },
            { "GR_ST" , "GR__ST" },
            { "GR_IOS" , "GR__IO" },
            { "GR_IN" , "GR__IN" },
        };
        //List of all existing granules order by priority
        private List<string> GranuleLicPriority = new List<string>
        {
            "GR_WR", "GR_TO", "GR_DT" , "GR_BI", "GR_B2B" , "GR_ST" , "GR_IOS" , "GR_IN"
        };

        public SiteHelpService(IAuthInfo authInfo)
        {
            _authInfo = authInfo;
        }

        /// <summary>
        /// A null or empty id becomes the default UserManual id. For example, a WT user without
        /// granules gets "1000005888".
        /// </summary>
        public void SetHelpUrl(ControllerBase controller, string helpId)
        {
            if (string.IsNullOrEmpty(helpId))
            {
                var defaultHelp = GetDefaultHelp();
                helpId = defaultHelp == null ? "1007236" : defaultHelp.UserManual;
            }
            controller.ViewBag.HelpUrl = GetHelpUrl(helpId);
        }

        /// <summary>
        /// A null or empty id becomes the default Guide id, so a WT user without granules gets
        /// "1000005887".
        /// </summary>
        public void SetExampleHelpUrl(ControllerBase controller, string exampleHelpId)
        {
            if (string.IsNullOrEmpty(exampleHelpId))
            {
                var defaultHelp = GetDefaultHelp();
                exampleHelpId = defaultHelp == null ? "1007236" : defaultHelp.Guide;
            }
            controller.ViewBag.ExampleHelpUrl = GetHelpUrl(exampleHelpId);
        }

        public string GetHelpUrl(string helpId)
        {
            // A granule segment wins over the licence one: with granules GR_ST and GR_TO, the
            // ranking puts GR_TO first and lic is "GR__TO".
            var lic = GetGranuleLicByPriority();
            if (string.IsNullOrEmpty(lic)) 
            {
                lic = LicenceLicMap[GetLicence()];
            }
            
            return Localizer.Loc.LicHelpUrl
                .Replace("{lic}", lic)
                .Replace("{helpId}", helpId);
        }
        /// <summary>
        /// Get HelpDocs by user licences or by user granules
        /// </summary>
        /// <returns>HelpDocs Instance</returns>
        private HelpDocs GetDefaultHelp()
        {
            // Granule defaults take precedence; the licence table is consulted only when no ranked
            // granule has an entry.
            HelpDocs defaultHelpDocs = GetGranuleHelpIdByPriority();
            //If granules don't exist in DefaultGranuleHelpIds then return license help
            if (defaultHelpDocs == null)
            { 
                // TryGetValue leaves null for licence types without an entry, which callers turn
                // into the fixed id.
                DefaultHelpIds.DefaultLicenceHelpIds.TryGetValue(GetLicence(), out defaultHelpDocs);
            }
            return defaultHelpDocs;
        }
        /// <summary>
        /// Get Granule Lic map by user by priority
        /// </summary>
        /// <returns>Granule Lic map like GR__TO</returns>
        private string GetGranuleLicByPriority()
        {
            if (!_authInfo.HasGranules())
            {
                return null;
            }

            var granules = _authInfo.GranulesList.Select(x=>x.Granule).ToList();

            // With exactly one granule there is nothing to rank, so it is looked up directly.
            if (granules.Count == 1)
            {
                var firstGranule = granules[0];
                if (!GranuleLicMap.ContainsKey(firstGranule))
                {
                    return null;
                }
                return GranuleLicMap[firstGranule];
            }
            //Order granula by elements in GranuleLicPriority
            var ordered = new List<string>(granules);
            // IndexOf gives -1 for a code not in GranuleLicPriority, so such codes are ranked after
            // every listed one. List.Sort is unstable, so equal indices keep no fixed order.
            ordered.Sort((a, b) =>
            {
                var valueA = GranuleLicPriority.IndexOf(a);
                var valueB = GranuleLicPriority.IndexOf(b);
                return (valueA < 0 ? int.MaxValue : valueA).CompareTo(valueB < 0 ? int.MaxValue : valueB);
            });
            // The first element is the highest-ranked granule. If only unlisted codes are present,
            // it is one of them and has no map entry, so null sends the caller to the licence map.
            var firstGrOrd = ordered[0];
            if (!GranuleLicMap.ContainsKey(firstGrOrd))
            {
                return null;
            }
            return GranuleLicMap[firstGrOrd];
        }
        /// <summary>
        /// Get HelpDocs by user by priority
        /// </summary>
        /// <returns>HelpDocs Instance</returns>
        private HelpDocs GetGranuleHelpIdByPriority()
        {
            // Ranks granules the same way as GetGranuleLicByPriority, so the default topic and the
            // URL segment normally come from the same granule.
            if (!_authInfo.HasGranules())
            {
                return null;
            }

            var granules = _authInfo.GranulesList.Select(x => x.Granule).ToList();

            if (granules.Count == 1)
            {
                var firstGranule = granules[0];
                // Any over the pairs gives the same answer as ContainsKey here, only by a linear
                // scan.
                if (!DefaultHelpIds.DefaultGranuleHelpIds.Any(x => x.Key == firstGranule))
                {
                    return null;
                }
                return DefaultHelpIds.DefaultGranuleHelpIds[firstGranule];
            }
            //Order granula by elements in GranuleLicPriority
            var ordered = new List<string>(granules);
            ordered.Sort((a, b) =>
            {
                var valueA = GranuleLicPriority.IndexOf(a);
                var valueB = GranuleLicPriority.IndexOf(b);
                return (valueA < 0 ? int.MaxValue : valueA).CompareTo(valueB < 0 ? int.MaxValue : valueB);
            });
            var firstGrOrd = ordered[0];
            if (!DefaultHelpIds.DefaultGranuleHelpIds.ContainsKey(firstGrOrd))
            {
                return null;
            }
            return DefaultHelpIds.DefaultGranuleHelpIds[firstGrOrd];

        }
        /// <summary>
        /// Get Lincense type by User licences
        /// </summary>
        /// <returns>LicenceType</returns>
        private LicenseType GetLicence()
        {
            try
            {
                // Any exception becomes Unknown, which maps to the "WL" segment and has no licence
                // default, so the fixed topic id is used.
                return CurrentUser.LicenseType();
            }
            catch
            {
                return LicenseType.Unknown;
            }
        }
    }
}
