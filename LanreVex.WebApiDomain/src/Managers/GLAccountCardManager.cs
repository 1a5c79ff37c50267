/*
 * Builds a paged general ledger account card. The search's accounts, date range and optional
 * subject, department and cost driver go to a SQL script, and the rows are then filtered, sorted
 * and paged in memory. Free-text keywords are matched against text, date and numeric columns.
 * Debit, credit and balance sums and a currency are serialized to JSON alongside the page. The
 * search object's keywords are rewritten in place with % removed. GetSysParam separately reads the
 * first system parameter row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System.Linq.Dynamic.Core;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class GLAccountCardManager : BaseManager<GLAccountCard>, IGLAccountCardManager
{
    public GLAccountCardManager(PantheonDbContext context) : base(context)
    {
    }

    public LanreVex.WebApi.Contracts.PagedResult<AccountCard> GetAccountCardData(AccountCardSearch search)
    {
        return GetAccountCardItems(search, "Accounting.PHeGLAccountCard");
    }

    private LanreVex.WebApi.Contracts.PagedResult<AccountCard> GetAccountCardItems(AccountCardSearch search, string sqlResourceName)
    {
        var spQuery = SqlResourceHelper.GetResourceContent(sqlResourceName);
        // Dates are rendered in this format so that keywords can match them as the user sees them.
        var dateFormat = search.DateFormat ?? DefaultDateFormat;
        // The numeric form of the keywords is taken before % is stripped.
        var keywordsNumber = search.Keywords.ToNumberFormat();
        // The original keywords, % included, go to the second Filter call. The stripped copy is
        // written back into search, so the caller's object changes.
        var originalString = search.Keywords;
        search.Keywords = search.Keywords?.Replace("%", string.Empty);

        // With no accounts selected, the script is not run, and an empty page is returned with
        // zero sums and a null currency.
        if (search.SelectedAccounts.IsNullOrEmpty())
        {
            var emptyResult = new List<AccountCard>();

            return new LanreVex.WebApi.Contracts.PagedResult<AccountCard>
            {
                TotalItems = 0,
                OtherDataJson = JsonConvert.SerializeObject(GetTotals(emptyResult.AsQueryable())),
                Items = emptyResult
            };
        }

        // The selected accounts reach the script as a single string built by ToSqlString.
        var queryResult = SpCall.WithContext(Context)
            .WithSql(spQuery)
            .WithParameter("SelectedAccounts", search.SelectedAccounts.ToSqlString())
            .WithParameter("DateFrom", search.DateFrom)
            .WithParameter("DateTo", search.DateTo)
            .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty("%"))
            .WithParameter("Department", search.Department.DefaultIfEmpty("%"))
            .WithParameter("CostDrv", search.CostDrv.DefaultIfEmpty("%"))
            .ExecuteScript<GLAccountCard>();

        // AsEnumerable moves the filtering into memory, so the StringComparison overloads run in
        // .NET. A row is kept when the keywords are empty or any field matches. Subject, keys,
        // document and short name match by case-insensitive containment. Account, link document
        // and currency match by prefix. Dates match by their formatted text. Debit, credit and
        // debit minus credit match by number prefix, but only when the keywords give a numeric
        // form. The response models then pass the search filter and a second text filter over the
        // listed fields.
        var query = queryResult
                        .AsEnumerable()
                        .Where(q =>
                            string.IsNullOrEmpty(search.Keywords) ||
                            q.acSubject?.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acKey?.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acKeyView?.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acAcct?.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acDoc?.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acShortDocName?.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acLinkDoc?.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            q.acCurrency?.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) == true ||
                            (q.adDate.HasValue && q.adDate.Value.ToString(dateFormat).Contains(search.Keywords)) ||
                            (q.adDateDue.HasValue && q.adDateDue.Value.ToString(dateFormat).Contains(search.Keywords)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && q.anDebit.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && q.anCredit.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && (q.anDebit - q.anCredit).ToStringNumber().StartsWith(keywordsNumber)))
                        .AsQueryable()
                        .ToResponseModels()
                        .Filter(search)
                        .Filter(new List<string> { "acSubject", "acKey", "acKeyView", "acAcct", "acDoc", "acShortDocName", "acLinkDoc", "acCurrency" }, originalString);

        // TotalItems and the totals are computed over every filtered row before Sort and Paginate,
        // so they describe all pages, not only the returned one.
        return new LanreVex.WebApi.Contracts.PagedResult<AccountCard>
        {
            TotalItems = query.Count(),
            OtherDataJson = JsonConvert.SerializeObject(GetTotals(query)),
            Items = query
                .Sort(search)
                .Paginate(search)
                .ToList()
        };
    }

    /// <summary>
    /// Returns the first row of tPA_SysParam, or null when the table is empty.
    /// </summary>
    public TPaSysParam GetSysParam()
    {
        var queryResult = SpCall.WithContext(Context)
                                .WithSql("select * from tPA_SysParam")
                                .ExecuteScript<TPaSysParam>();

        return queryResult.FirstOrDefault();
    }

    /// <summary>
    /// Null values are dropped before each Sum, so an empty set gives zero. Currency is taken from
    /// the first card with a non-empty currency, or null when no card has one.
    /// </summary>
    private AccountCardTotals GetTotals(IQueryable<AccountCard> accountCards)
    {
        var total = new AccountCardTotals();
        total.DebitSum = accountCards.Where(q => q.anValDebit != null).Sum(q => q.anValDebit.Value);
        total.CreditSum = accountCards.Where(q => q.anValCredit != null).Sum(q => q.anValCredit.Value);
        total.BalanceSum = accountCards.Where(q => q.anValBalance != null).Sum(q => q.anValBalance.Value);
        total.Currency = accountCards.FirstOrDefault(q => !string.IsNullOrEmpty(q.acCurrency))?.acCurrency;

        return total;
    }
}
