/*
 * Queries VHeSetAccount rows either by a free-text search over name and account or by
 * subject-account type. Both queries are ordered by acAcct.
 */
using System.Linq;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSetAccountManager : BaseManager<VHeSetAccount>, IVHeSetAccountManager
    {
        public VHeSetAccountManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHeSetAccount> GetSetAccounts(string search)
        {
            var searchValue = search?.Replace("%", string.Empty);

            // With search "ab", rows whose acName or acAcct contains "ab" are kept. With "ab%",
            // the % is stripped, but this Where keeps every row and the Filter extension receives
            // the raw search. A null or empty search keeps every row here.
            var result =  DbEntitySet
                                .Where(q => string.IsNullOrEmpty(searchValue) || search.Contains("%") || (q.acName.Contains(searchValue) || q.acAcct.Contains(searchValue)))
                                .Filter(new[] { "acName", "acAcct" }.ToList(), search)
                                .OrderBy(o => o.acAcct);

            return result;
        }

        /// <summary>
        /// This is an exact match of acSubjAcct against type.
        /// </summary>
        public IQueryable<VHeSetAccount> GetSetAccountsByType(string type)
        {
            var result = DbEntitySet
                                .Where(q => q.acSubjAcct == type)
                                .OrderBy(o => o.acAcct);

            return result;
        }
    }
}
