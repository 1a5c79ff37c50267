/*
 * Narrows an inventory-link query by the wholesale filter named in the request, matching the
 * string against InvoiceFilterType names; an unknown or null name returns the query unchanged.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class InventoryFilterHelper
    {
        public static IQueryable<VRwInventoryLink> DateFilter(IQueryable<VRwInventoryLink> moves, PaMoveListRequest data)
        {

            if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
            {
                // Takes the latest ten by insertion time, not by AdDate.
                moves = moves.OrderByDescending(o => o.AdTimeIns).Take(10);
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastMonth.ToString())
            {
                moves = moves.Where(x => x.AdDate >= DateTime.Now.AddMonths(-1));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastQuarter.ToString())
            {
                moves = moves.Where(x => x.AdDate >= DateTime.Now.AddMonths(-3));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.CustomDate.ToString())
            {
                // Both bounds are inclusive and compared as given, with no adjustment to the time
                // of day.
                moves = moves.Where(x => x.AdDate >= data.DateFrom && x.AdDate <= data.DateTo);
            }
            return moves;
        }
    }
}
