/*
 * Returns event types whose AcActive is T, limited to one AcType when type is non-empty, ordered
 * by account, as a query the caller can still compose.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetEventTypeManager : BaseManager<THeSetEventType>, ITHeSetEventTypeManager
    {
        public THeSetEventTypeManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetEventType> GetEventTypes(string type)
        {
            return DbEntitySet
                        .Where(q => q.AcActive == "T" && (string.IsNullOrEmpty(type) || q.AcType == type))
                        .OrderBy(o => o.AcAcct);
        }
    }
}
