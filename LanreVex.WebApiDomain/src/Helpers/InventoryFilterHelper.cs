/*
 * Narrows an inventory-move query by the wholesale filter type named in the request, comparing it
 * with InvoiceFilterType enum names.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class InventoryFilterHelper
    {
        public static IQueryable<VRwInventoryLink> DateFilter(IQueryable<VRwInventoryLink> moves, PaMoveListRequest data)
        {
            if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
            {
                // LastTen sorts by insert time, newest first, and keeps ten rows; the other
                // options filter on document date and leave ordering to the caller.
                moves = moves.OrderByDescending(o => o.AdTimeIns).Take(10);
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastMonth.ToString())
            {
                moves = moves.Where(x => x.AdDate >= System.DateTime.Now.AddMonths(-1));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastQuarter.ToString())
            {
                moves = moves.Where(x => x.AdDate >= System.DateTime.Now.AddMonths(-3));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.CustomDate.ToString())
            {
                // Both CustomDate bounds are inclusive.
                moves = moves.Where(x => x.AdDate >= data.DateFrom && x.AdDate <= data.DateTo);
            }

            // An unrecognised filter type returns the query unchanged.
            return moves;
        }
    }
}
