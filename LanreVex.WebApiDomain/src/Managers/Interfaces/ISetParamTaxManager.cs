/*
 * One IQueryable of THeSetParamTax rows matched by type and way of sale.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetParamTaxManager
    {
        IQueryable<THeSetParamTax> GetByTypeAndWayOfSale(string type, string wayOfSale);
    }
}
