using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Payment orders read through the view vHE_PayOrder; THePayOrderManager writes them.
/// </summary>
public class VHePayOrderManager : BaseManager<VHePayOrder>, IVHePayOrderManager
{
    public VHePayOrderManager(PantheonDbContext context) : base(context)
    {
    }

    public PayOrderResponse GetPayOrder(string acKey)
    {
        return DbEntitySet.Where(x => x.AcKey == acKey).ToResponseModels().FirstOrDefault();
    }

    public PagedResult<PayOrderResponse> GetPayOrders(PayOrderSearchModel search)
    {
        var filter = Search(search).Where(x => string.IsNullOrEmpty(search.Status) || x.AcStatus == search.Status)
            .ToResponseModels().Filter(search);
        return new PagedResult<PayOrderResponse>
        {
            TotalItems = filter.Count(),
            Items = filter.Sort(search.PrepareSort(nameof(PayOrderResponse.AcKey))).Paginate(search).ToList()
        };
    }

    public IEnumerable<PayOrderResponse> GetPayOrdersList(IEnumerable<string> acKeys)
    {
        var keys = acKeys?.ToList() ?? new List<string>();
        return DbEntitySet.Where(x => keys.Contains(x.AcKey)).ToResponseModels().ToList();
    }

    /// <summary>
    /// Counts per status (Z in progress, P on payment, O sent, R realized) under the search's
    /// other filters, and the count and amount of the searched status.
    /// </summary>
    public PayOrderTotals GetPayOrderTotals(PayOrderSearchModel search)
    {
        var counts = Search(search).GroupBy(g => g.AcStatus).Select(s => new { Status = s.Key, Count = s.Count(), Amount = s.Sum(a => a.AnAmount) }).ToList();
        var status = counts.Where(x => string.IsNullOrEmpty(search.Status) || x.Status == search.Status).ToList();
        return new PayOrderTotals
        {
            InProgress = counts.Where(x => x.Status == "Z").Sum(s => s.Count),
            OnPayment = counts.Where(x => x.Status == "P").Sum(s => s.Count),
            Sent = counts.Where(x => x.Status == "O").Sum(s => s.Count),
            Realized = counts.Where(x => x.Status == "R").Sum(s => s.Count),
            Currency = search.Currency,
            StatusTotalAmount = status.Sum(s => s.Amount),
            StatusTotalCount = status.Sum(s => s.Count)
        };
    }

    /// <summary>
    /// The search's filters but the status; unset ranges (DateTime.MinValue, 0) and empty texts
    /// do not filter.
    /// </summary>
    private IQueryable<VHePayOrder> Search(PayOrderSearchModel search)
    {
        return DbEntitySet.Where(x => (string.IsNullOrEmpty(search.DocumentType) || x.AcDocType == search.DocumentType)
                                      && (string.IsNullOrEmpty(search.Type) || x.AcType == search.Type)
                                      && (string.IsNullOrEmpty(search.Subject) || x.AcSubject == search.Subject)
                                      && (search.BankNo == 0 || x.AnBankNo == search.BankNo)
                                      && (search.DateApproveFrom == DateTime.MinValue || x.AdDateOfAppr >= search.DateApproveFrom)
                                      && (search.DateApproveTo == DateTime.MinValue || x.AdDateOfAppr <= search.DateApproveTo)
                                      && (search.DateFrom == DateTime.MinValue || x.AdDate >= search.DateFrom)
                                      && (search.DateTo == DateTime.MinValue || x.AdDate <= search.DateTo)
                                      && (search.DateDueFrom == DateTime.MinValue || x.AdDateDue >= search.DateDueFrom)
                                      && (search.DateDueTo == DateTime.MinValue || x.AdDateDue <= search.DateDueTo)
                                      && (string.IsNullOrEmpty(search.Place) || x.AcPlaceDate.Contains(search.Place))
                                      && (search.AmountFrom == 0 || x.AnAmount >= search.AmountFrom)
                                      && (search.AmountTo == 0 || x.AnAmount <= search.AmountTo)
                                      && (string.IsNullOrEmpty(search.Currency) || x.AcCurrency == search.Currency)
                                      && (string.IsNullOrEmpty(search.Priority) || x.AcPriority == search.Priority)
                                      && (string.IsNullOrEmpty(search.Keywords) || x.AcKeyView.Contains(search.Keywords) || x.AcSubject.Contains(search.Keywords)
                                          || x.AcName2.Contains(search.Keywords) || x.AcPayPurpose2.Contains(search.Keywords)));
    }
}
