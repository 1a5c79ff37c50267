/*
 * Declares one lookup of a THeSetParamTax record by a type string and a way-of-sale string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetParamTaxManager
    {
        THeSetParamTax GetByTypeAndWayOfSale(
            string type,
            string wayOfSale
        );
    }
}
