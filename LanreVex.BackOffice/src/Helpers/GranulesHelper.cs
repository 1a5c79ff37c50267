/*
 * Reads and presents the permission codes called granules. GetAllActiveGranules filters the
 * comma-separated master list by the caller's auth info, and GetGranulesSelectList builds a fixed
 * dropdown. FindFirstPageWithGranule picks a landing URL from a static priority list, which
 * SetRestrictedPagesList fills lazily on first use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Helpers
{
    public static class GranulesHelper
    {
        /// <summary>
        /// Shared by all callers and built once. Its order is the priority in which granules choose
        /// a landing page.
        /// </summary>
        private static List<(string GranuleCode, string Action)> _restrictedPages;

        public static List<string> GetAllActiveGranules(IAuthInfo authInfo)
        {
            var currentGranules = new List<string>();
            // The result keeps the order of Granules.AllGranules and holds only the codes
            // HasGranule accepts.
            var allGranules = Granules.AllGranules.Split(',');
            foreach (var granule in allGranules)
            {
                if (authInfo.HasGranule(granule))
                {
                    currentGranules.Add(granule);
                }
            }

            return currentGranules;
        }

        public static IEnumerable<SelectListItem> GetGranulesSelectList()
        {
            // Returns a new list on each call. Text is the localized label and Value is the raw
            // code; this list covers more codes than the landing-page list below.
            return new List<SelectListItem>
            {
                new SelectListItem {Text = Loc.GR_TO, Value = "GR_TO"},
                new SelectListItem {Text = Loc.GR_WR, Value = "GR_WR"},
                new SelectListItem {Text = Loc.GR_DT, Value = "GR_DT"},
                new SelectListItem {Text = Loc.GR_B2B, Value = "GR_B2B"},
                new SelectListItem {Text = Loc.GR_BI, Value = "GR_BI"},
                new SelectListItem {Text = Loc.GR_ST, Value = "GR_ST"},
                new SelectListItem {Text = Loc.GR_IOS, Value = "GR_IOS"},
                new SelectListItem {Text = Loc.GR_IN, Value = "GR_IN"},
            };
        }

        public static string FindFirstPageWithGranule(this UrlHelper urlHelper, List<PaGranule> granules)
        {
            // The list is built from the first UrlHelper passed in, and those URLs are reused by
            // later calls.
            if (_restrictedPages == null || !_restrictedPages.Any())
            {
                SetRestrictedPagesList(urlHelper);
            }

            foreach (var restrictedPage in _restrictedPages)
            {
                // Example: granules GR_WR and GR_BI return the TimeRecords URL because GR_WR comes
                // first. GR_DT alone matches nothing and falls through to Company Index.
                if (granules.Any(p => p.Granule == restrictedPage.GranuleCode))
                {
                    return restrictedPage.Action;
                }
            }

            return urlHelper.Action("Index", "Company");
        }

        private static void SetRestrictedPagesList(UrlHelper urlHelper)
        {
            if (_restrictedPages != null)
            {
                return;
            }

            _restrictedPages = new List<(string GranuleCode, string Action)>
            {
                ("GR_TO", urlHelper.Action("Create", "TravelOrderAllData")),
                ("GR_WR", urlHelper.Action("Index", "TimeRecords")),
                ("GR_B2B", urlHelper.Action("CreateBuyerOrder", "Order")),
                ("GR_BI", urlHelper.Action("Index", "Dashboard")),
            };
        }
    }
}
