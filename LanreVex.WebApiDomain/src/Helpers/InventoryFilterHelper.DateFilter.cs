/*
 * Narrows an inventory move query by the wholesale filter type named in the request, matching that
 * string against InvoiceFilterType names.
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
			// A type that matches no name, null included, leaves the query unchanged.
			if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
			{
				// LastTen keeps the ten newest rows by insert time instead of applying a date
				// range.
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
				// Both custom bounds are inclusive.
				moves = moves.Where(x => x.AdDate >= data.DateFrom && x.AdDate <= data.DateTo);
			}

			return moves;
		}
	}
}
