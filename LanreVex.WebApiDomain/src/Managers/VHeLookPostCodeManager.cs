/*
 * Serves postal-code lookup rows, mostly as deferred queries ordered by AcOrder then AcPost. A '%'
 * in the search text marks a pattern that is handed to the Filter extension. Text without '%' is
 * matched in Where clauses against AcPost and AcName. The typeahead query also tries the text
 * prefixed with a country ISO code and caps its results at TypeaheadHelper.MaxFilterTake.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeLookPostCodeManager : BaseManager<VHeLookPostCode>, IVHeLookPostCodeManager
    {
        public VHeLookPostCodeManager(PantheonDbContext context) : base(context) { }

        IQueryable<VHeLookPostCode> IVHeLookPostCodeManager.Get()
        {
            return DbEntitySet.Include(i => i.AcPostNavigation).OrderBy(o => o.AcOrder).ThenBy(o => o.AcPost);
        }

        IQueryable<VHeLookPostCode> IVHeLookPostCodeManager.Get(WebApi.Contracts.PagedRequest data)
        {
            string searchValue = data.Keywords;
            // Strips '%' on the caller's request object itself, so Filter(data) and anything that
            // reads the request later see the cleaned keywords, while searchValue keeps the
            // original text.
            data.Keywords = data.Keywords?.Replace("%", String.Empty);

            var filtered = DbEntitySet
                .Filter(data)
                .Filter(new System.Collections.Generic.List<string> { "AcPost", "AcName" }, searchValue);

            // Keyword matching here runs only when the cleaned keywords are non-empty and the
            // original had no '%'. For example, "100" keeps rows whose AcPost contains 100 or
            // whose AcName starts with it, while "100%" leaves matching to the Filter call and
            // only requires a non-empty AcPost.
            return filtered.Where(x =>
                !string.IsNullOrEmpty(x.AcPost)
                && (!(!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%"))
                || x.AcPost.Contains(data.Keywords) || x.AcName.StartsWith(data.Keywords)))
                .OrderBy(o => o.AcOrder).ThenBy(o => o.AcPost)
                .Sort(data);
        }

        IQueryable<VHeLookPostCode> IVHeLookPostCodeManager.GetFiltered(string search, string country, SELTATIX.Contracts.Enums.Localization.Code localization)
        {
            string? postISO = string.Empty;

            if (!string.IsNullOrEmpty(country))
            {
                // postISO becomes null when no country row matches, and the query below treats
                // that like an empty code.
                postISO = Context.VHeSetCountry.SingleOrDefault(x => x.AcCountry == country)?.AcIsocode;
            }
            else
            {
                postISO = localization.ToString();
            }

            var searchValue = search?.Replace("%", string.Empty);
            // With a code such as "AB" and search "12", a row matches when AcPost or AcName starts
            // with "AB-12" or with "12". Without a code, either field only has to contain the
            // search.
            var filtered = DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcPost) &&
                (!(search != null && !search.Contains("%")) || (
                string.IsNullOrEmpty(postISO) ?
                ((search == null) || (x.AcPost.Contains(searchValue) || x.AcName.Contains(searchValue))) :
                (x.AcPost.StartsWith($"{postISO}-{searchValue}") || x.AcName.StartsWith($"{postISO}-{searchValue}") || x.AcPost.StartsWith(searchValue) || x.AcName.StartsWith(searchValue)))
                ));

            if (!String.IsNullOrEmpty(search) && search.Contains("%"))
            {
                filtered = filtered.Filter(new System.Collections.Generic.List<string> { "AcPost", "AcName" }, search);
            }

            return filtered
                .OrderBy(x => x.AcOrder).ThenBy(x => x.AcPost)
                .Include(i => i.AcPostNavigation)
                .Include(i => i.AcMunicipCodeNavigation)
                .Take(Helpers.TypeaheadHelper.MaxFilterTake);
        }

        public System.Collections.Generic.List<VHeLookPostCode> GetFilteredLookupItems(string? search)
        {
            return DbEntitySet
                .Where(x => String.IsNullOrEmpty(search) || x.AcPost.ToLower().Contains(search.ToLower()) || x.AcName.ToLower().Contains(search.ToLower()))
                .Include(i => i.AcPostNavigation)
                .OrderBy(x => x.AcOrder).ThenBy(x => x.AcPost)
                .Take(100).ToList();
        }

        public string GetRegionByPostCode(string post)
        {
            return DbEntitySet.Where(x => x.AcPost == post).FirstOrDefault()?.AcName;
        }
    }
}
