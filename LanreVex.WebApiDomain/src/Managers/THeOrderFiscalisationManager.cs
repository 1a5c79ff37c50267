/*
 * Filters THeOrderFiscalisation rows by AcDocType and returns an IQueryable, so the query runs
 * only when enumerated and callers can still add conditions.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeOrderFiscalisationManager : BaseManager<THeOrderFiscalisation>, ITHeOrderFiscalisationManager
    {
        public THeOrderFiscalisationManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeOrderFiscalisation> GetByDocType(string docType)
        {
            return DbEntitySet.Where(x => x.AcDocType == docType);
        }
    }
}
