/*
 * Serves postcode lookup rows with their related navigation data, all ordered by AcOrder and then
 * AcPost. One overload returns a paged result. Another filters by search text, prefixed with an
 * ISO code taken from the country or the localization, and caps its results for typeahead lists. A
 * third does a case-insensitive search and returns up to 100 items. A '%' in the search text
 * switches matching from the built-in prefix and contains checks to the Filter extension over
 * AcPost and AcName.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeLookPostCodeManager : BaseManager<VHeLookPostCode>, IVHeLookPostCodeManager
    {
        public VHeLookPostCodeManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<VHeLookPostCode> IVHeLookPostCodeManager.Get()
        {
            return DbEntitySet.Include(i => i.AcPostNavigation).OrderBy(o => o.AcOrder).ThenBy(o => o.AcPost);
        }

        /// <summary>
        /// Counts the filtered query before paginating it, so TotalItems is the number of matching
        /// rows, not the size of the page.
        /// </summary>
        PagedResult<VHeLookPostCode> IVHeLookPostCodeManager.Get(PagedRequest data)
        {
            // Keeps the raw keywords, including any '%', because the field Filter below and the
            // '%' test both need the unstripped text.
            var searchValue = data.Keywords;
            // Strips '%' on the request object itself, so Filter(data) and Paginate(data) both see
            // the stripped keywords.
            data.Keywords = data.Keywords?.Replace("%", string.Empty);
            var items = DbEntitySet.Filter(data).Filter(new List<string> { nameof(VHeLookPostCode.AcPost), nameof(VHeLookPostCode.AcName) }, searchValue);
            // With keywords "100", rows whose AcPost contains "100" or whose AcName starts with it
            // are kept. With "10%", this clause is true for every row and only the field Filter
            // narrows the results. Null keywords stop the test before searchValue.Contains runs.
            var queryResult = items.Where(x => !string.IsNullOrEmpty(x.AcPost) && ((!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%")) ? x.AcPost.Contains(data.Keywords) || x.AcName.StartsWith(data.Keywords) : true)).Include(i => i.AcPostNavigation).OrderBy(o => o.AcOrder).ThenBy(o => o.AcPost);

            return new PagedResult<VHeLookPostCode>
            {
                TotalItems = queryResult.Count(),
                Items = queryResult.Paginate(data)
            };
        }

        /// <summary>
        /// Returns at most TypeaheadHelper.MaxFilterTake rows with both navigations loaded.
        /// </summary>
        IQueryable<VHeLookPostCode> IVHeLookPostCodeManager.GetFiltered(string search, string country, Code localization)
        {
            // postISO stays null when the country code has no VHeSetCountry row. In that case
            // matching falls back to plain contains on both fields.
            string postISO = string.Empty;
            if (!string.IsNullOrEmpty(country))
            {
                postISO = Context.VHeSetCountry.SingleOrDefault(x => x.AcCountry == country)?.AcIsocode;
            }
            else
            {
                // With no country given, the localization enum's name is used as the ISO prefix.
                postISO = localization.ToString();
            }

            var searchValue = search?.Replace("%", string.Empty);
            // When the search has no '%' and postISO is set, for example "XX" with search "1000",
            // a row matches if AcPost or AcName starts with "XX-1000" or with "1000". When postISO
            // is empty, it matches on contains instead. A null or '%' search makes this clause
            // true for every row with a non-empty AcPost.
            var data = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcPost) && (search != null && !search.Contains("%") ? string.IsNullOrEmpty(postISO) ? search == null || x.AcPost.Contains(searchValue) || x.AcName.Contains(searchValue) : x.AcPost.StartsWith($"{postISO}-{searchValue}") || x.AcName.StartsWith($"{postISO}-{searchValue}") || x.AcPost.StartsWith(searchValue) || x.AcName.StartsWith(searchValue) : true));

            // Only a search containing '%' reaches the field Filter, and the raw text including
            // '%' is passed to it.
            if (!string.IsNullOrEmpty(search) && search.Contains("%"))
            {
                data = data.Filter(new List<string> { nameof(VHeLookPostCode.AcPost), nameof(VHeLookPostCode.AcName) }, search);
            }

            return data.OrderBy(x => x.AcOrder).ThenBy(x => x.AcPost).Include(i => i.AcPostNavigation).Include(i => i.AcMunicipCodeNavigation).Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Lowercases both sides so the match ignores case. An empty or null search returns the
        /// first 100 rows in sort order.
        /// </summary>
        public List<VHeLookPostCode> GetFilteredLookupItems(string search)
        {
            var data = DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcPost.ToLower().Contains(search.ToLower()) || x.AcName.ToLower().Contains(search.ToLower())).OrderBy(x => x.AcOrder).ThenBy(x => x.AcPost).Include(i => i.AcPostNavigation).Take(100).ToList();
            return data.ToList();
        }
    }
}
