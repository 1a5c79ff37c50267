/*
 * Builds paged cash register journal lists by joining the document year-and-number view to cash
 * register rows on year and document number. The joined rows are then narrowed by the request's
 * own filter, keywords, document and payment type, and a date window. Get picks between a last-ten
 * shortcut and a date filter plus sort, and reports a total count, one page and the sum of
 * amounts. GetByDocType applies a fixed open date range, and DateFilter maps the request's filter
 * type name to a date condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class CashRegDocYearNoManager : BaseManager<VHeCashRegDocYearNo>, ICashRegDocYearNoManager
    {
        private readonly PantheonDbContext _context;

        public CashRegDocYearNoManager(PantheonDbContext context)
            : base(context)
        {
            // Same context as the base, so the joins against DbEntitySet and THeCashReg compose
            // into one query.
            _context = context;
        }

        PagedResultCashReg<CashRegDocYearDto> ICashRegDocYearNoManager.Get(CashRegJournalsListRequest data)
        {

            decimal? keywordsNumber = data.Keywords.GetNumberValue();

            DateTime? keywordsDate = data.Keywords.GetDateTimeValue();

            var searchstringValue = SearchFilterHelper.GetSearchValue(data.Keywords);
            // Percent signs are stripped from Keywords only after searchstringValue is computed,
            // so the plain substring match below never sees them.
            data.Keywords = data.Keywords?.Replace("%", string.Empty);

            var cashRegItems = DbEntitySet
                .Join(_context.THeCashReg.Include(i => i.AcdoctypeNavigation).Include(i => i.AcpaymethodNavigation),
                    cashRegDocYearNo => new { year = cashRegDocYearNo.AnDocYear, docNumber = cashRegDocYearNo.AnDocNo },
                    cashReg => new { year = cashReg.AnDocYear, docNumber = cashReg.AnDocNo },
                    (cashRegDocYearNo, cashReg) => new CashRegDocYearDto { CashRegDocYearNo = cashRegDocYearNo, CashReg = cashReg })
                .Filter(data);

            var allDescriptions = _context.THeCashReg.Where(t1 => !string.IsNullOrEmpty(t1.Acdoc1))
                .Join(_context.VHeCashRegDocYearNo, t1 => t1.Acdoc1, t2 => t2.AcKeyView, (t1, t2) => new { CashReg = t1, CashRegDocYearNo = t2 });
       

            // Plain keywords without a percent pattern match anywhere inside AcKeyView; a pattern
            // with percent signs is applied across both AcKeyView and Acsubject.
            if (!string.IsNullOrEmpty(data.Keywords) && !searchstringValue.Contains("%"))
            {
                cashRegItems = cashRegItems.Where(x => x.CashRegDocYearNo.AcKeyView.Contains(data.Keywords));
            }
            else if (searchstringValue.Contains("%"))
            {
                cashRegItems = cashRegItems.Filter(new List<string> { "CashRegDocYearNo.AcKeyView", "CashReg.Acsubject" }, searchstringValue);
            }

            // Document type
            if (!string.IsNullOrEmpty(data.DocType))
            {
                cashRegItems = cashRegItems.Where(x => x.CashReg.Acdoctype == data.DocType);
            }

            // Payment type
            if (!string.IsNullOrEmpty(data.PaymentType))
            {
                cashRegItems = cashRegItems.Where(x => x.CashReg.Acpaymethod == data.PaymentType);
            }

            // LastTen takes the ten most recently inserted rows by Adtimeins and skips both
            // DateFilter and Sort.
            if (data.JournalsFilterType == InvoiceFilterType.LastTen.ToString())
                cashRegItems = cashRegItems.OrderByDescending(o => o.CashReg.Adtimeins).Take(10);
            else
                cashRegItems = DateFilter(cashRegItems, data).Sort(data);

            return new PagedResultCashReg<CashRegDocYearDto>
            {
                TotalItems = cashRegItems.Count(),
                Items = cashRegItems.Paginate(data, data.TakeAll == null ? false : data.TakeAll.Value),
                SumAmount = cashRegItems.Sum(s => s.CashReg.Anvalue)
            };
        }

        PagedResultCashReg<CashRegDocYearDto> ICashRegDocYearNoManager.GetByDocType(CashRegJournalsListRequest data)
        {
            // Dates are compared with strict bounds, so rows dated exactly DateFrom or DateTo are
            // left out, unlike the inclusive CustomDate case in DateFilter.
            var cashRegItems = (from cashRegDocYearNo in DbEntitySet
                                join cashReg in _context.THeCashReg on
                            new { year = cashRegDocYearNo.AnDocYear, docNumber = cashRegDocYearNo.AnDocNo } equals
                            new { year = cashReg.AnDocYear, docNumber = cashReg.AnDocNo }
                                select new CashRegDocYearDto { CashRegDocYearNo = cashRegDocYearNo, CashReg = cashReg }).Filter(data).Where(cashRegData => cashRegData.CashReg.Addate > data.DateFrom && cashRegData.CashReg.Addate < data.DateTo)
                                .Sort(data);
            return
                new PagedResultCashReg<CashRegDocYearDto>
                {
                    TotalItems = cashRegItems.Count(),
                    Items = cashRegItems.Paginate(data)
                };
        }

        private static IQueryable<CashRegDocYearDto> DateFilter(IQueryable<CashRegDocYearDto> cashRegItems, CashRegJournalsListRequest data)
        {
            // Windows are relative to DateTime.Now when the query runs, and AddMonths clamps the
            // day, so on 31 March LastMonth starts at the same time on the last day of February. A
            // filter type that matches no case leaves the query unchanged.
            if (data.JournalsFilterType == InvoiceFilterType.LastMonth.ToString())
                cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= DateTime.Now.AddMonths(-1));
            else if (data.JournalsFilterType == InvoiceFilterType.LastQuarter.ToString())
                cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= DateTime.Now.AddMonths(-3));
            else if (data.JournalsFilterType == InvoiceFilterType.CustomDate.ToString())
                cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= data.DateFrom && x.CashReg.Addate <= data.DateTo);
            return cashRegItems;
        }

    }
}
