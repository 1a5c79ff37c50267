/*
 * Narrows invoice queries and lists to a date window chosen by the request's filter type. Each
 * method applies at most one branch: the newest ten, the last month, the last three months, or an
 * inclusive DateFrom–DateTo range. A filter that matches no branch returns the input unchanged.
 * The IQueryable methods only compose the query, so the filter runs wherever that query is later
 * executed. UnconfirmedBillsDateFilter works on an in-memory list instead.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class InvoiceFilterHelper
    {
        /// <summary>
        /// WholesaleFilterType is compared with InvoiceFilterType member names by exact,
        /// case-sensitive string equality, so "lastmonth" or null selects no branch.
        /// </summary>
        public static IQueryable<THeMove> DateFilter(IQueryable<THeMove> moves, PaMoveListRequest data)
        {
           if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
           {
           }
           else if (data.WholesaleFilterType == InvoiceFilterType.LastMonth.ToString())
           {
               // AddMonths clamps to the last day of the target month: run at 31 March 10:00, the
               // bound becomes 28 or 29 February at 10:00.
               moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-1));
           }
           else if (data.WholesaleFilterType == InvoiceFilterType.LastQuarter.ToString())
           {
               // Three calendar months back from now: 15 May 10:00 gives 15 February 10:00.
               moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-3));
           }
           else if(data.WholesaleFilterType == InvoiceFilterType.CustomDate.ToString())
           {
                // Both bounds are inclusive, so an invoice dated exactly DateTo is kept.
                moves = moves.Where(x => x.AdDateInv >= data.DateFrom && x.AdDateInv <= data.DateTo);
            }

           return moves;
        }
        /// <summary>
        /// Filters invoice line items by their parent invoice (AcKeyNavigation) and reads
        /// IssuedBillsFilter rather than WholesaleFilterType.
        /// </summary>
        public static IQueryable<THeMoveItem> ItemsDateFilter(IQueryable<THeMoveItem> items, IssuedBillsDetailedRequest data)
        {
            if (data.IssuedBillsFilter == InvoiceFilterType.LastTen.ToString())
            {
                // Orders by the parent invoice's insert time and takes ten line items, not ten
                // invoices, so the lines of one invoice can fill all ten places.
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

         /// <summary>
         /// Same branches as ItemsDateFilter, applied to the invoices themselves; LastTen keeps the
         /// ten most recently inserted invoices.
         /// </summary>
         public static IQueryable<THeMove> ChronologicallyByCopiesDateFilter(IQueryable<THeMove> items, IssuedBillsDetailedRequest data)
        {
            if (data.IssuedBillsFilter == InvoiceFilterType.LastTen.ToString())
            {
                items = items.OrderByDescending(o => o.AdTimeIns).Take(10);
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastMonth.ToString())
            {
                items = items.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-1));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.LastQuarter.ToString())
            {
                items = items.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-3));
            }
            else if (data.IssuedBillsFilter == InvoiceFilterType.CustomDate.ToString())
            {
                items = items.Where(x => x.AdDateInv >= data.DateFrom && x.AdDateInv <= data.DateTo);
            }
            return items;
        }


        /// <summary>
        /// Works on FiscalDate. Each branch builds a new list with ToList, so the caller's list is
        /// left as it was.
        /// </summary>
        public static List<UnconfirmedIssuedBills> UnconfirmedBillsDateFilter(List<UnconfirmedIssuedBills> items, PaMoveListRequest data)
        {
            if (data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString())
            {
                // LastTen here sorts by FiscalDate, not by an insert time.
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

        /// <summary>
        /// Extension overload chosen when the request is a TheMoveListRequest. It switches on the
        /// DateRangeType enum value, so no string matching is involved.
        /// </summary>
        public static IQueryable<THeMove> DateFilter(this IQueryable<THeMove> moves, TheMoveListRequest data)
        {
            if (data.DateRangeType == DateRangeType.LastTen)
            {
                moves = moves.Take(10);
            }
            else if (data.DateRangeType == DateRangeType.LastMonth)
            {
                moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-1));
            }
            else if (data.DateRangeType == DateRangeType.LastQuarter)
            {
                moves = moves.Where(x => x.AdDateInv >= DateTime.Now.AddMonths(-3));
            }
            else if (data.DateRangeType == DateRangeType.CustomDate)
            {
                moves = moves.Where(x => x.AdDateInv >= data.DateFrom && x.AdDateInv <= data.DateTo);
            }

            return moves;
        }
    }
}
