/*
 * Builds paged lists of open or due outstanding ledger items. Each public method names a SQL
 * resource script and hands it to one shared routine. That routine runs the script once for
 * customers, once for suppliers, or once for each, as search.Type decides. Every run yields a
 * package id that selects rows from the account-card script, and those rows are narrowed by
 * keywords and mapped to OutstandingItem. The combined rows are then filtered, sorted and paged,
 * and the filtered count is returned alongside them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeGLOutstandingItemManager : BaseManager<VHeGLOutstandingItem>, IVHeGLOutstandingItemManager
    {
        public VHeGLOutstandingItemManager(PantheonDbContext context) : base(context)
        {
        }

        public PagedResult<OutstandingItem> GetOpenOutstandingItems(OustandingItemsSearch search)
        {
            return GetOutsandingItems(search, "Accounting.PHeCollOpenTransNew");
        }

        public PagedResult<OutstandingItem> GetDueOutstandingItems(OustandingItemsSearch search)
        {
            return GetOutsandingItems(search, "Accounting.PHeCollExpireTransNew");
        }

        private PagedResult<OutstandingItem> GetOutsandingItems(OustandingItemsSearch search, string sqlResourceName)
        {
            // sortString keeps the keywords as typed, including any '%', for the key and document
            // filter below. search.Keywords is changed in place on the caller's object with '%'
            // removed, and GetQuery matches on that stripped text.
            var sortString = search.Keywords;
            search.Keywords = search.Keywords?.Replace("%", string.Empty);
            var spQueryDueOpenTrades = SqlResourceHelper.GetResourceContent(sqlResourceName);

            // TryParse leaves 0 when Type is missing or not numeric. Any value other than the
            // supplier code or the customer code queries both subject types.
            int.TryParse(search.Type, out var paramSubjectType);

            // Empty queryables stand in for a skipped subject type, so the Concat below works
            // whichever branches run.
            var queryCustomers = (new List<OutstandingItem>()).AsQueryable();
            var querySuppliers = (new List<OutstandingItem>()).AsQueryable();
            if (paramSubjectType != (int)OsiTypes.Supplier)
            {
                queryCustomers =
                    GetQuery(
                        search,
                        spQueryDueOpenTrades,
                        (int)OsiTypes.Costumer);
            }
            if (paramSubjectType != (int)OsiTypes.Costumer)
            {
                querySuppliers =
                    GetQuery(
                        search,
                        spQueryDueOpenTrades,
                        (int)OsiTypes.Supplier);
            }

            var query = queryCustomers.Concat(querySuppliers);
            // The first Filter applies the general paged-request filtering. The second matches the
            // original keyword text against the key, key view, subject and document columns.
            var filtered = query.Filter((PagedRequest)search)
                .Filter(new List<string>
                {
                    nameof(OutstandingItem.Key),
                    nameof(OutstandingItem.KeyView),
                    nameof(OutstandingItem.SubjectId),
                    nameof(OutstandingItem.Doc),
                    nameof(OutstandingItem.LinkDoc),
                }, sortString);
            var items = filtered
                .Sort(search)
                .Paginate((PagedRequest)search)
                .ToList();

            // TotalItems counts the filtered rows before paging.
            return new PagedResult<OutstandingItem>
            {
                TotalItems = filtered.Count(),
                Items = items
            };
        }

        private IQueryable<OutstandingItem> GetQuery(OustandingItemsSearch search, string spQuery, int subjectType)
        {
            // Dates are turned into text with this format so that typed keywords can match them.
            var dateFormat = search.DateFormat ?? DefaultDateFormat;
            var keywordsNumber = search.Keywords.ToNumberFormat();
            var resourceNameAcc = SqlResourceHelper.GetResourceContent("Accounting.VAccountCard");

            // The script receives the search date's date part as both Date and DateExpire,
            // together with the subject type and currency. If no result row comes back, the
            // package id falls back to 0.
            var packageId = SpCall
                .WithContext(Context)
                .WithSql(spQuery)
                .WithParameter("Date", search.Date.Date)
                .WithParameter("DateExpire", search.Date.Date)
                .WithParameter("Type", subjectType)
                .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty("%"))
                .WithParameter("Currency", search.Currency)
                .ExecuteScript<PHeCallResult>().FirstOrDefault()?.PackageId ?? 0;
            // The account-card script runs without parameters, and its rows are kept only for the
            // package created above. They are then kept if they match the keywords: text columns
            // by case-insensitive contains or prefix, dates through their formatted text, and
            // debit, credit and balance by prefix on the number-formatted keyword. The amount
            // checks run only when that number form is non-empty. A row with no due date is
            // skipped by the due-date test instead of failing it.
            return SpCall.WithContext(Context).WithSql(resourceNameAcc).ExecuteScript<VHeGLOutstandingItem>()
                .Where(q =>
                    q.Anpackage == packageId)
                .Where(q =>
                    string.IsNullOrEmpty(search.Keywords)
                    || q.AcFormatedKey.Contains(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcSubject.Contains(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcLinkDoc.Contains(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcKey.Contains(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcLnkKey.Contains(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcAcct.StartsWith(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AcCurrency.StartsWith(search.Keywords, System.StringComparison.OrdinalIgnoreCase)
                    || q.AdDate.ToString(dateFormat).Contains(search.Keywords)
                    || (q.AdDateDue != null && q.AdDateDue.Value.ToString(dateFormat).Contains(search.Keywords))
                    || (!string.IsNullOrEmpty(keywordsNumber) && q.AnDebit.ToStringNumber().StartsWith(keywordsNumber))
                    || (!string.IsNullOrEmpty(keywordsNumber) && q.AnCredit.ToStringNumber().StartsWith(keywordsNumber))
                    || (!string.IsNullOrEmpty(keywordsNumber) && q.Balance.ToStringNumber().StartsWith(keywordsNumber)))
                .ToResponseModels();
        }
    }
}
