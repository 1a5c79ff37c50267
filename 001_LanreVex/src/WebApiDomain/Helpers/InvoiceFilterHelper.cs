/*
 * Narrows invoice queries and lists by a date filter named in the request, comparing the request's
 * filter string with the names of InvoiceFilterType. Each method tests the same four names
 * (LastTen, LastMonth, LastQuarter, CustomDate) in that order and applies at most one of them. A
 * string matching none of them, including null, returns the input unchanged. The first three
 * methods add their condition to an IQueryable, so it becomes part of the query before it runs;
 * the last works on a list already in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class InvoiceFilterHelper
    {
        public static IQueryable<THeMove> DateFilter(IQueryable<THeMove> moves, PaMoveListRequest data)
        {
            // LastTen adds no condition in this method, so the moves come back unfiltered.
            if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
            {
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastMonth.ToString())
            {
                // AddMonths keeps the day of the month where it can and clamps it otherwise. On 31
                // March at 10:00 the cut-off is 28 or 29 February at 10:00, and invoices dated at
                // or after that time pass.
                moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-1));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastQuarter.ToString())
            {
                moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-3));
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.CustomDate.ToString())
            {
                // Both bounds are inclusive and are taken from the request as they stand.
                moves = moves.Where(x => x.AdDateInv >= data.DateFrom && x.AdDateInv <= data.DateTo);
            }
            return moves;
        }

        public static IQueryable<THeMoveItem> ItemsDateFilter(IQueryable<THeMoveItem> items, IssuedBillsDetailedRequest data)
        {
            if (data.IssuedBillsFilter == InvoiceFilterType.LastTen.ToString())
            {
                // Last ten is chosen by the parent move's insertion time, newest first, not by
                // invoice date.
                items = items.OrderByDescending(o => o.AcKeyNavigation.AdTimeIns).Take(10);
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastMonth.ToString())
            {
                items = items.Where(x => x.AcKeyNavigation.AdDateInv >= DateTime.Now.AddMonths(-1));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastQuarter.ToString())
            {
                items = items.Where(x => x.AcKeyNavigation.AdDateInv >= DateTime.Now.AddMonths(-3));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.CustomDate.ToString())
            {
                items = items.Where(x => x.AcKeyNavigation.AdDateInv >= data.DateFrom && x.AcKeyNavigation.AdDateInv <= data.DateTo);
            }
            return items;
        }

        public static IQueryable<MovesChronologicallyByCopies> ChronologicallyByCopiesDateFilter(IQueryable<MovesChronologicallyByCopies> items, IssuedBillsDetailedRequest data)
        {
            if (data.IssuedBillsFilter == InvoiceFilterType.LastTen.ToString())
            {
                items = items.OrderByDescending(o => o.TheMove.AdTimeIns).Take(10);
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastMonth.ToString())
            {
                items = items.Where(x => x.TheMove.AdDateInv >= DateTime.Now.AddMonths(-1));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastQuarter.ToString())
            {
                items = items.Where(x => x.TheMove.AdDateInv >= DateTime.Now.AddMonths(-3));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.CustomDate.ToString())
            {
                items = items.Where(x => x.TheMove.AdDateInv >= data.DateFrom && x.TheMove.AdDateInv <= data.DateTo);
            }
            return items;
        }

        /// <summary>
        /// The list is filtered in memory, and each branch builds a new list with ToList, so the
        /// caller's list object is not modified.
        /// </summary>
        public static List<UnconfirmedIssuedBills> UnconfirmedBillsDateFilter(List<UnconfirmedIssuedBills> items,
            PaMoveListRequest data)
        {
            if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
            {
                items = items.OrderByDescending(o => o.FiscalDate).Take(10).ToList();
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastMonth.ToString())
            {
                items = items.Where(x => x.FiscalDate >= DateTime.Now.AddMonths(-1)).ToList();
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.LastQuarter.ToString())
            {
                items = items.Where(x => x.FiscalDate >= DateTime.Now.AddMonths(-3)).ToList();
            }
            else if (data.WholesaleFilterType == InvoiceFilterType.CustomDate.ToString())
            {
                items = items.Where(x => x.FiscalDate >= data.DateFrom && x.FiscalDate <= data.DateTo).ToList();
            }
            return items;
        }
    }
}
