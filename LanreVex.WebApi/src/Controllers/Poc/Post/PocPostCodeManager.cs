/*
 * Builds the post-code search query. The ISO prefix comes from the given country's row, or from
 * the localization code when no country is passed. Search text without a percent sign is matched
 * directly, while text containing one goes to the Filter extension. Results are ordered by AcOrder
 * and then by code, and capped at the typeahead limit.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using Code = SELTATIX.Contracts.Enums.Localization.Code;

namespace LanreVex.WebApi.Controllers.Poc.Post
{
    public class PocPostCodeManager : BaseManager<VHeLookPostCode>, IPocPostCodeManager
    {
        public PocPostCodeManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHeLookPostCode> GetFiltered(string search, string country, Code localization)
        {
            string postISO = string.Empty;
            if (!string.IsNullOrEmpty(country))
            {
                // An unknown country code gives null here, which the query treats like an empty
                // prefix. More than one matching country row throws.
                postISO = Context.VHeSetCountry.SingleOrDefault(x => x.AcCountry == country)?.AcIsocode;
            }
            else
            {
                postISO = localization.ToString();
            }

            var searchValue = search?.Replace("%", string.Empty);

            // As an example, with prefix "SI" and search "10", a row matches if its code or name
            // starts with "SI-10" or "10". A null search or one containing "%" passes every row
            // with a code.
            var query = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcPost) &&
                (search != null && !search.Contains("%")
                    ? string.IsNullOrEmpty(postISO) ?
                        (search == null || (x.AcPost.Contains(searchValue!) || x.AcName.Contains(searchValue!)))
                        :
                         (x.AcPost.StartsWith($"{postISO}-{searchValue}") || x.AcName.StartsWith($"{postISO}-{searchValue}")
                          || (x.AcPost.StartsWith(searchValue!) || x.AcName.StartsWith(searchValue!)))
                    : true));

            if (!string.IsNullOrEmpty(search) && search.Contains("%"))
                query = query.Filter(new List<string> { nameof(VHeLookPostCode.AcPost), nameof(VHeLookPostCode.AcName) }, search);

            return query.OrderBy(x => x.AcOrder).ThenBy(x => x.AcPost).Take(TypeaheadHelper.MaxFilterTake);
        }
    }
}
