/*
 * Returns currency view rows whose name starts with the search text, ordered by name, as a query
 * the caller still has to run.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class CurrencyV2Manager : BaseManager<VHeSetCurrency>, ICurrencyV2Manager
    {
        public CurrencyV2Manager(PantheonDbContext context) : base(context)
        {

        }

        IQueryable<VHeSetCurrency> ICurrencyV2Manager.GetFiltered(string search)
        {
            return DbEntitySet.Where(x => x.AcName.StartsWith(search)).OrderBy(o => o.AcName);
        }
    }
}
