/*
 * Provides a text search over THeSetItemFormula rows, returned as a deferred query ordered by
 * AcCode.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetItemFormulaManager : BaseManager<THeSetItemFormula>, ITHeSetItemFormulaManager
    {
        public THeSetItemFormulaManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeSetItemFormula> Get(string searchTerm)
        {
            // A null or empty term matches every row. Otherwise AcCode must start with the term,
            // or AcName or AcFormula must contain it, so "AB" matches code "AB12".
            return DbEntitySet
                .Where(q => string.IsNullOrEmpty(searchTerm) ||
                    q.AcCode.StartsWith(searchTerm) ||
                    q.AcName.Contains(searchTerm) ||
                    q.AcFormula.Contains(searchTerm))
                .OrderBy(o => o.AcCode);
        }
    }
}
