/*
 * Picks a landing page for a user from their permission codes. The first call builds a static
 * table of code-to-path pairs, and the paths come from the caller's UrlHelper. Every call then
 * scans that table in order and returns the path of the first code the user holds.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Helpers
{
    public static class PermissionHelper
    {
        /// <summary>
        /// This static list is shared by all requests and built once from the first request's
        /// UrlHelper, so its paths reflect that request's application path. Building it is not
        /// synchronized.
        /// </summary>
        private static List<(string permission, string path)> RestrictedPages;

        /// <summary>
        /// Walks pages in list order and returns the first path whose permission code is in the
        /// user's list. With no match it returns the site root "/".
        /// </summary>
        public static string FindFirstPageWithPermission(this UrlHelper urlHelper, List<string> permissions)
        {
            // On the first call the list is null, so it is built here from this caller's
            // UrlHelper. Later calls skip the build and reuse the stored paths.
            if (RestrictedPages == null || !RestrictedPages.Any())
            {
                SetRestrictedPagesList(urlHelper);
            }

            // The order in this list sets priority: an earlier entry wins when a user holds
            // several permissions.
            foreach (var restrictedPage in RestrictedPages)
            {
                // Codes are compared with ==, so matching is exact and case-sensitive: "sif" would
                // not match "SIF". A null permissions list makes Any throw ArgumentNullException.
                if (permissions.Any(p => p == restrictedPage.permission))
                {
                    // Several codes share one path. For example, all the DENAR and PROMET report
                    // codes lead to Reports/Stock, so holding any one of them lands the user
                    // there.
                    return restrictedPage.path;
                }
            }

            // This is also the result for an empty permissions list.
            return "/";
        }

        private static void SetRestrictedPagesList(UrlHelper urlHelper)
        {
            // Once the list exists, later calls return here and leave it unchanged, so the stored
            // paths never follow a later request's UrlHelper.
            if (RestrictedPages != null)
            {
                return;
            }

            // Each entry pairs a permission code with the URL string that urlHelper.Action
            // produces for an action and controller. The URLs are generated once here and stored
            // as plain strings.
            RestrictedPages = new List<(string, string)>
            {
                // This entry is first, so it has the highest priority. A user holding SIFPROG goes
                // to the Company index whatever other codes they have, while "SIF" at the end
                // applies only when nothing earlier matches.
                new ValueTuple<string, string>("SIFPROG", urlHelper.Action("Index", "Company")),
                new ValueTuple<string, string>("PROMETIZDPOS", urlHelper.Action("Index", "CashRegister")),
                new ValueTuple<string, string>("PROMET", urlHelper.Action("Create", "ReceivedBills")),
                new ValueTuple<string, string>("NAROCKUP", urlHelper.Action("CreateBuyerOrder", "Order")),
                new ValueTuple<string, string>("NAROCDOB", urlHelper.Action("CreateSupplierOrder", "Order")),
                new ValueTuple<string, string>("PROMETIZD", urlHelper.Action("Create", "Wholesale")),
                new ValueTuple<string, string>("PROMETINVENTURA", urlHelper.Action("Create", "Inventory")),
                new ValueTuple<string, string>("PROMETSPRCENE", urlHelper.Action("Create", "PriceChange")),
                new ValueTuple<string, string>("HRKE", urlHelper.Action("Index", "EMPLOYEES")),
                new ValueTuple<string, string>("DENARPOTNAL", urlHelper.Action("Create", "TravelOrderAllData")),
                new ValueTuple<string, string>("SIFMNEMODOCS", urlHelper.Action("Index", "Documents")),
                new ValueTuple<string, string>("DENARPOROCILA", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("PROMETPREGLEDZALOGE", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("PROMETOBRIZDRAC", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("DENAROBRACODPPOST", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("DENAROBRACSTRODPPOST", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("DENAROBRACKONTOK", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("DENAROBRACBILANCA", urlHelper.Action("Stock", "Reports")),
                new ValueTuple<string, string>("SIFPART", urlHelper.Action("Index", "Subjects")),
                new ValueTuple<string, string>("SIFDENARTARST", urlHelper.Action("Index", "Taxes")),
                new ValueTuple<string, string>("SIFDENARNACPLAC", urlHelper.Action("Index", "PaymentTypes")),
                new ValueTuple<string, string>("SIFPROGTEKSTIZJ", urlHelper.Action("Index", "DocumentText")),
                new ValueTuple<string, string>("SIFDOCTYPETEXT", urlHelper.Action("Index", "DocumentText")),
                new ValueTuple<string, string>("SIF", urlHelper.Action("Index", "Products")),
            };
        }
    }
}
