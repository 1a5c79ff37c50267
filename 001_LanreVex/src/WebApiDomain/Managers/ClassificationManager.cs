/*
 * Reads classification rows from the database context exposed by the base manager, for full lists,
 * paged grids, typeahead lookups and single-row fetches. Each list query is ordered by type code
 * or description. The paged and typeahead paths combine a prefix match with the shared Filter
 * extension. Paging counts all matching rows before it takes one page.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers
{
    public class ClassificationManager : BaseManager<TMnSetClassification>, IClassificationManager
    {
        public ClassificationManager(PantheonDbContext context)
            : base(context)
        { 
        }

        IQueryable<TMnSetClassification> IClassificationManager.GetClassifications()
        {
            return DbEntitySet.OrderBy(o => o.AcType);
        }

        TMnSetClassification IClassificationManager.GetByQid(int qid)
        {
            return DbEntitySet.FirstOrDefault(o => o.AnQid == qid);
        }

        PagedResult<TMnSetClassification> IClassificationManager.Get(PagedRequest data)
        {
            // Both navigations are loaded so each paged row carries its clerk and workflow. With
            // empty Keywords the where clause passes every row. Otherwise a row matches when its
            // description or type code starts with the keywords, e.g. "AB" keeps type "AB1" but
            // not "XAB".
            var baseFilter = DbEntitySet
                .Include(t => t.AnClerkNavigation)
                .Include(t => t.AnWorkflowNavigation)
                .Where(x => !string.IsNullOrEmpty(data.Keywords)
                    ? x.AcTypeDesc.StartsWith(data.Keywords)
                    || x.AcType.StartsWith(data.Keywords)
                    : true)
                .OrderBy(o => o.AcType);

            var results = baseFilter
            .Filter(data)
            .Sort(data);

            // TotalItems counts the filtered and sorted set before paging, so the client gets the
            // full match count while Items holds one page.
            return new PagedResult<TMnSetClassification>
            {
                TotalItems = results.Count(),
                Items = results.Paginate(data)
            };
        }

        IQueryable<TMnSetClassification> IClassificationManager.GetFilteredClassifications(string search)
        {
            string searchValue = search?.Replace("%", string.Empty);

            // Filter receives the raw search and the two column names. Its result is narrowed
            // further below and capped at TypeaheadHelper.MaxFilterTake rows.
            IQueryable<TMnSetClassification> baseResults = DbEntitySet.Filter(new List<string> { "AcTypeDesc", "AcType" }, search);

            // When the search contains a percent sign the prefix match is skipped and only the
            // Filter result is used. A null or empty search skips the prefix match.
            return baseResults
                .Where(x => !string.IsNullOrEmpty(search) && !search.Contains("%")
                    ? x.AcTypeDesc.StartsWith(searchValue)
                    || x.AcType.StartsWith(searchValue) : true)
                .OrderBy(o => o.AcType)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        public IEnumerable<TMnSetClassification> GetClassificationsWithFilter(string searchTerm)
        {
            // A null or empty term returns every row. Otherwise either column must contain the
            // term. The list is materialized here, ordered by description.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm)
            || x.AcTypeDesc.Contains(searchTerm)
            || x.AcType.Contains(searchTerm))
            .OrderBy(x => x.AcTypeDesc).ToList();
        }

        public TMnSetClassification GetById(int? id)
        {
            // Returns null when no row has that key.
            return DbEntitySet.Where(x => x.AnQid == id).FirstOrDefault();
        }
    }
}
