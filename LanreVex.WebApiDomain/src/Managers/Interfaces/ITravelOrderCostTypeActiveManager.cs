/*
 * Looks up VHrTrvlOtherCostTypeActive by document type. The two GetByDocType overloads differ in
 * result: with a search term the result is a composable IQueryable, and without one a materialised
 * List.
 */
using LanreVex.WebApiDomain.Models.TravelOrders;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderCostTypeActiveManager
    {
        IQueryable<VHrTrvlOtherCostTypeActive> GetByDocType(string docType, string searchTerm);
        VHrTrvlOtherCostTypeActive GetCostType(int anType, string docType);
        List<VHrTrvlOtherCostTypeActive> GetByDocType(string docType);
    }
}
