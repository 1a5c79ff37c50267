/*
 * Narrows a fixed-asset count query by date filter type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public class InventoryFixedAssetsHelper
    {
		public static IQueryable<THeFacount> DateFilter(IQueryable<THeFacount> items, InvoiceFilterType dateFilterType, DateTime? from, DateTime? to)
		{
			switch (dateFilterType)
			{
				case InvoiceFilterType.LastTen:
					return items.OrderByDescending(o => o.AdTimeIns).Take(10);
				case InvoiceFilterType.LastMonth:
					return items.Where(x => x.AdDate >= DateTime.Now.AddMonths(-1));
				case InvoiceFilterType.LastQuarter:
					return items.Where(x => x.AdDate >= DateTime.Now.AddMonths(-3));
				case InvoiceFilterType.CustomDate:
					if (!from.HasValue)
					{
						// Missing bounds throw ArgumentException instead of falling back to an
						// open range.
						throw new ArgumentException("Missing from date.");
					}

					if (!to.HasValue)
					{
						throw new ArgumentException("Missing to date.");
					}

					// The upper bound is moved one day forward and compared with <=, so a to value
					// of midnight D admits rows up to and including midnight of D+1.
					return items.Where(x => x.AdDate >= from && x.AdDate <= to.Value.AddDays(1));
				default: return items;
			}
		}
    }
}
