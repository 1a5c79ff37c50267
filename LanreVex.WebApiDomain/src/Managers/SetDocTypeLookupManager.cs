/*
 * Lists rows from the document type lookup, either all of them or those matching a SQL condition
 * supplied by the caller.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SetDocTypeLookupManager : BaseManager<SetDocTypeLookupBasic>, ISetDocTypeLookupManager
    {
        public SetDocTypeLookupManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<SetDocTypeLookupBasic> Get()
        {
            var result = DbEntitySet;
            return result;
        }

        public IQueryable<SetDocTypeLookupBasic> GetWithDocTypeFilter(string docTypeFilter)
        {
            // The caller's text becomes the whole WHERE clause, so it must be a complete SQL
            // condition. The column aliases match the property names, and the ordering is composed
            // on top of the raw query.
            var result = Context
                .Set<SetDocTypeLookupBasic>()
                .FromSqlRaw("SELECT acDocTypeView as AcDocTypeView, acDocType as AcDocType, acName as AcName " +
                    "FROM vPA_SetDocTypeLookup WHERE " + docTypeFilter)
                .OrderBy(x => x.AcDocTypeView).ThenBy(x => x.AcDocType);

            return result;
        }
    }
}
