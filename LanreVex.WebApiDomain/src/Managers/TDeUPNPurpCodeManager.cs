/*
 * Returns an unexecuted query for UPN purpose codes whose AcActive is "T" and whose AcCode is
 * non-empty, so callers can still filter or page it before it runs.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class TDeUPNPurpCodeManager : BaseManager<TDeUPNPurpCode>, ITDeUPNPurpCodeManager
    {
        public TDeUPNPurpCodeManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TDeUPNPurpCode> GetActiveCodes()
        {
            return DbEntitySet.Where(q => q.AcActive == "T" && !string.IsNullOrEmpty(q.AcCode));
        }
    }
}
