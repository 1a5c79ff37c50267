/*
 * Lists outstanding items for an open view or a due view. Each public method picks a SQL script
 * and hands it to a shared routine that runs it for one or both subject types, merges the rows,
 * and then filters, sorts and pages them in memory. Each script run yields a package id. A second
 * script returns account card rows, and only rows from that package are kept and matched against
 * the keywords. The search object's keywords are rewritten in place with % removed.
 */
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Resources;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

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
            // The untouched keywords, % included, are kept for the second Filter call.
            var originalString = search.Keywords;

            search.Keywords = search.Keywords?.Replace("%", string.Empty);

            var spQuery = SqlResourceHelper.GetResourceContent(sqlResourceName);
            // A Type that is not an integer parses to 0. With 0, only the type 0 query runs, and
            // with 1, only the type 1 query runs. Any other integer, such as 2, runs both, and the
            // type 0 rows come before the type 1 rows.
            int.TryParse(search.Type, out int subjectType);

            List<OutstandingItem> queryOpen = new List<OutstandingItem>();
            List<OutstandingItem> queryDue = new List<OutstandingItem>();

            if (subjectType != 1)
            {
                queryOpen = GetQuery(search, spQuery, 0).ToList();
            }

            if (subjectType != 0)
            {
                queryDue = GetQuery(search, spQuery, 1).ToList();
            }

            // Concat is lazy, so Count() below walks both lists again; TotalItems counts the rows
            // after Filter, the same rows that Items is paged from.
            var combinedQuery = queryOpen.Concat(queryDue);

            // The search filter runs first, then a text filter over key, key view, subject id,
            // document and link document using the original keywords.
            var filteredQuery = combinedQuery.AsQueryable()
                                            .Filter(search)
                                            .Filter(new List<string> { nameof(OutstandingItem.Key), nameof(OutstandingItem.KeyView), nameof(OutstandingItem.SubjectId), nameof(OutstandingItem.Doc), nameof(OutstandingItem.LinkDoc) }, originalString);

            // Sorting and paging come after both filters, so a single page can mix rows of both
            // subject types.
            var queryList = filteredQuery
                                            .Sort(search)
                                            .Paginate(search)
                                            .ToList();

            return new PagedResult<OutstandingItem>
            {
                TotalItems = filteredQuery.Count(),
                Items = queryList
            };
        }

        /// <summary>
        /// The chosen script runs with the search date, time dropped, as both Date and DateExpire,
        /// plus the subject type and the optional filters.
        /// </summary>
        private IQueryable<OutstandingItem> GetQuery(OustandingItemsSearch search, string spQuery, int subjectType)
        {
            var dateFormat = search.DateFormat ?? DefaultDateFormat;
            var keywordsNumber = search.Keywords.ToNumberFormat();

            var resourceContent = SqlResourceHelper.GetResourceContent("Accounting.VAccountCard");
            var categories = SpCall.WithContext(Context).WithSql(spQuery)
                .WithParameter("Date", search.Date.Date)
                .WithParameter("DateExpire", search.Date.Date)
                .WithParameter("Type", subjectType)
                .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty("%"))
                .WithParameter("Department", search.Department.DefaultIfEmpty("%"))
                .WithParameter("CostDrv", search.CostDrv.DefaultIfEmpty("%"))
                .WithParameter("Currency", search.Currency)
                .ExecuteScript<PHeCallResult>()
                .ToList();
            // The first row's PackageId picks the package. With no rows it falls back to 0, and
            // only account card rows with package 0 are then kept.
            var packageId = categories.FirstOrDefault()?.PackageId ?? 0;

            // The account card script takes no parameters and is run again on every GetQuery call.
            var result = SpCall.WithContext(Context)
                .WithSql(resourceContent).ExecuteScript<VHeGLOutstandingItem>();

            // ToList brings the package's rows into memory before the keyword test. Keys, subject
            // and link document match by containment, account and currency by prefix, dates by
            // formatted text, and debit, credit and balance by number prefix when the keywords
            // give a numeric form.
            return result.Where(q => q.Anpackage == packageId)
                    .ToList()
                    .AsQueryable()
                    .Where(q =>
                           string.IsNullOrEmpty(search.Keywords) ||
                           q.AcFormatedKey.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcSubject.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcLinkDoc.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcKey.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcLnkKey.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcAcct.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AcCurrency.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                           q.AdDate.ToString(dateFormat).Contains(search.Keywords) ||
                           (q.AdDateDue != null && q.AdDateDue.Value.ToString(dateFormat).Contains(search.Keywords)) ||
                           (!string.IsNullOrEmpty(keywordsNumber) && q.AnDebit.ToStringNumber().StartsWith(keywordsNumber)) ||
                           (!string.IsNullOrEmpty(keywordsNumber) && q.AnCredit.ToStringNumber().StartsWith(keywordsNumber)) ||
                           (!string.IsNullOrEmpty(keywordsNumber) && q.Balance.ToStringNumber().StartsWith(keywordsNumber)))
                    .ToResponseModels();
        }
    }
}
