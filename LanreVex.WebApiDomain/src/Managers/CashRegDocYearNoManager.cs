/*
 * Builds unexecuted queries that list cash register journal entries by joining a year-and-number
 * view with cash register records on document year and number. Get narrows the joined rows by
 * keyword, document type, move document type, payment method and a date window before sorting.
 * GetByDocType uses the same join, the request's general filter and a fixed date range. The caller
 * runs the returned queries against the shared context.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class CashRegDocYearNoManager(PantheonDbContext context)
    : BaseManager<VHeCashRegDocYearNo>(context), ICashRegDocYearNoManager
{
    private readonly PantheonDbContext _context = context;

    IQueryable<CashRegDocYearDto> ICashRegDocYearNoManager.Get(CashRegJournalsListRequest data)
    {
        FilteringExtensions.GetNumberValue(data.Keywords);
        FilteringExtensions.GetDateTimeValue(data.Keywords);
        var searchFilter = SearchFilterHelper.GetSearchValue(data.Keywords);
        // The search value is taken before the '%' characters are stripped, so the substring
        // branch below matches the keywords as literal text.
        data.Keywords = data.Keywords?.Replace("%", string.Empty);

        var vHeCashRegDocYearNoEntities = DbEntitySet;
        // Only this query eagerly loads the document type and payment method navigations of each
        // cash register row.
        var cashRegEntities = _context.THeCashReg.Include(i => i.AcdoctypeNavigation)
            .Include(i => i.AcpaymethodNavigation);

        var items = vHeCashRegDocYearNoEntities.Join(cashRegEntities,
                cashRegDocYearNo => new { year = cashRegDocYearNo.AnDocYear, docNumber = cashRegDocYearNo.AnDocNo }, cashReg => new { year = cashReg.AnDocYear, docNumber = cashReg.AnDocNo },
                (cashRegDocYearNo, cashReg) => new CashRegDocYearDto
                    { CashRegDocYearNo = cashRegDocYearNo, CashReg = cashReg })
            .Filter(data);

        // A '%' in the search value switches from a substring match on the key view to pattern
        // filtering over the key view and subject. With no keywords and no '%', neither branch
        // applies.
        if (!string.IsNullOrEmpty(data.Keywords) && !searchFilter.Contains('%'))
        {
            items = items.Where(x => x.CashRegDocYearNo.AcKeyView.Contains(data.Keywords));
        }
        else if (searchFilter.Contains('%'))
        {
            items = items.Filter(new List<string> { "CashRegDocYearNo.AcKeyView", "CashReg.Acsubject" },
                searchFilter);
        }

        if (!string.IsNullOrEmpty(data.DocType))
        {
            items = items.Where(x => x.CashReg.Acdoctype == data.DocType);
        }

        if (!string.IsNullOrEmpty(data.MoveDocType))
        {
            items = items.Where(x => x.CashRegDocYearNo.AcMoveDocType == data.MoveDocType);
        }

        if (!string.IsNullOrEmpty(data.PaymentType))
        {
            items = items.Where(x => x.CashReg.Acpaymethod == data.PaymentType);
        }

        // The filter type is compared to the enum member's name. LastTen keeps the ten most
        // recently inserted rows and skips both date filtering and sorting.
        if (data.JournalsFilterType == InvoiceFilterType.LastTen.ToString())
        {
            items = items.OrderByDescending(o => o.CashReg.Adtimeins).Take(10);
        }
        else
        {
            items = DateFilter(items, data);
            items = items.Sort(data);
        }


        return items;
    }

    IQueryable<CashRegDocYearDto> ICashRegDocYearNoManager.GetByDocType(CashRegJournalsListRequest data)
    {
        var vHeCashRegDocYearNoEntities = DbEntitySet;
        var cashRegEntities = _context.THeCashReg;

        // Both date bounds are exclusive here, whereas CustomDate in DateFilter includes its
        // endpoints.
        return vHeCashRegDocYearNoEntities.Join(cashRegEntities,
                cashRegDocYearNo => new { year = cashRegDocYearNo.AnDocYear, docNumber = cashRegDocYearNo.AnDocNo }, cashReg => new { year = cashReg.AnDocYear, docNumber = cashReg.AnDocNo },
                (cashRegDocYearNo, cashReg) => new CashRegDocYearDto
                    { CashRegDocYearNo = cashRegDocYearNo, CashReg = cashReg })
            .Filter(data)
            .Where(cashRegData => cashRegData.CashReg.Addate > data.DateFrom && cashRegData.CashReg.Addate < data.DateTo)
            .Sort(data);
    }

    /// <summary>
    /// LastMonth and LastQuarter keep rows dated no earlier than one or three months before now.
    /// Any unrecognised filter type leaves the query unchanged.
    /// </summary>
    private static IQueryable<CashRegDocYearDto> DateFilter(IQueryable<CashRegDocYearDto> cashRegItems,
        CashRegJournalsListRequest data)
    {
        if (data.JournalsFilterType == InvoiceFilterType.LastMonth.ToString())
        {
            cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= DateTime.Now.AddMonths(-1));
        }
        else if (data.JournalsFilterType == InvoiceFilterType.LastQuarter.ToString())
        {
            cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= DateTime.Now.AddMonths(-3));
        }
        else if (data.JournalsFilterType == InvoiceFilterType.CustomDate.ToString())
        {
            cashRegItems = cashRegItems.Where(x => x.CashReg.Addate >= data.DateFrom && x.CashReg.Addate <= data.DateTo);
        }

        return cashRegItems;
    }
}
