/*
 * Provides a text-filtered composable query over VHeSetCurrency rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ICurrencyV2Manager
    {
        IQueryable<VHeSetCurrency> GetFiltered(string search);
    }
}
