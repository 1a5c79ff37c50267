/*
 * Reads, writes and reports cash register documents, and builds the cash register, payment order
 * and value return records that settle travel orders. List and report queries load rows through
 * named SQL resource scripts, then filter, total, sort and page them in memory; plain document
 * edits go through the context's tracked entity set. The travel order methods open the context's
 * connection themselves, create # temp tables through EnsureTempTable, read a base value from a
 * view and run a calculation procedure; the create methods then insert header, item and link rows
 * with raw commands. The connection stays open across these steps so the session's temp tables
 * remain available, and finally closes it only when the method opened it. Travel orders and their
 * document type settings come from the two injected managers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Cash register manager whose Context, DbEntitySet and SpCall calls all reach the same
    /// PantheonDbContext, so raw commands and tracked entities share one connection.
    /// </summary>
    public class CashRegisterManager : BaseManager<THeCashReg>, ICashRegisterManager
    {
        /// <summary>
        /// Resolves a travel order's document type; the default-document-type helpers read its cash
        /// register, payment order and reference type fields from the result.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Every travel order method starts with a Get on this manager and treats null as not
        /// found, either by throwing ArgumentException or by returning null.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        /// <summary>
        /// Keeps the two managers for the travel order methods; the context is handed to the base
        /// manager.
        /// </summary>
        public CashRegisterManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager, ITravelOrderManager travelOrderManager)
            : base(context)
        {
            _documentTypeManager = documentTypeManager;
            _travelOrderManager = travelOrderManager;
        }

        /// <summary>
        /// Creates a temp table in the current session by asking the database for its creation
        /// script and then running it. Callers open the context connection before calling this and
        /// keep it open until they have read the table, because a # table exists only for the
        /// session that created it.
        /// </summary>
        private void EnsureTempTable(string tableName)
        {
            // Single quotes in the name are doubled so that a quote cannot end the N'...' literal;
            // every call in this class passes @p_type as 0.
            string sql = $"EXEC ppa_temp_tables_create_text @p_table_names = N'{tableName.Replace("'", "''")}', @p_type = 0";
            
            // The procedure's rows come back as column/value pairs, and each row is searched for a
            // column named script.
            var rows = SpCall.WithContext(Context)
                .WithSql(sql)
                .ExecuteRawSql();

            // Script parts spread over several rows are joined in row order, so rows holding A and
            // B run as AB; a row without a script column or with a null value adds nothing, and a
            // null row set gives null.
            var result = rows != null
                ? string.Concat(rows.Select(row => row.FirstOrDefault(c =>
                    string.Equals(c?.Column, "script", StringComparison.OrdinalIgnoreCase))?.Value?.ToString() ?? ""))
                : null;

            // A null, empty or whitespace-only script means nothing is executed, so the call does
            // nothing when the procedure returns no script for that name.
            if (!string.IsNullOrWhiteSpace(result))
            {
                SpCall.WithContext(Context)
                    .WithSql(result)
                    .ExecuteCommand();
            }
        }

        /// <summary>
        /// Loads documents for a date window through the GetDocuments script and applies every
        /// other filter, the quick date ranges, the totals and the paging in memory over that
        /// result.
        /// </summary>
        public PagedResult<CashRegisterResponse> GetPagedResults(CashRegisterSearch search, int userId)
        {
            // DateFrom is cut to midnight and DateTo moved to midnight of the following day, so a
            // DateTo of 17:45 on some day is sent as 00:00 of the next day and the whole chosen
            // day is covered; both values are written back into search and used again below.
            search.DateFrom = search.DateFrom.Date;
            search.DateTo = search.DateTo.Date.AddDays(1);

            // Number form of the keywords, used only for the prefix match against the formatted
            // Paid amount; when it is empty that part of the keyword match is switched off.
            var keywordsNumber = search.Keywords.ToNumberFormat();

            // A comma-separated PaymentMethod string wins over the PaymentMethods list; "A,B"
            // becomes ["A","B"] without trimming, and with neither set the list is empty, which
            // later disables the payment method filter.
            var paymentMethods = !string.IsNullOrEmpty(search.PaymentMethod)
                ? search.PaymentMethod.Split(',').ToList()
                : (search.PaymentMethods?.ToList() ?? new List<string>());

            // Same precedence for document types: the comma string first, then the list, and an
            // empty list disables the document type filter.
            var docTypes = !string.IsNullOrEmpty(search.DocumentType)
                ? search.DocumentType.Split(',').ToList()
                : (search.DocumentTypes?.ToList() ?? new List<string>());

            // With no sort column the list is ordered by date, newest first; an explicit column
            // keeps whatever SortOrder the caller sent.
            if (string.IsNullOrEmpty(search.SortColumn))
            {
                search.SortColumn = nameof(CashRegisterResponse.Date);
                search.SortOrder = PagingExtensions.SortOrderDesc;
            }

            // Script text is read from the embedded SQL resources by name and receives only the
            // status flags and the two date bounds.
            var baseScript = SqlResourceHelper.GetResourceContent("CashRegister.GetDocuments");

            // ToList pulls the whole script result into memory and AsQueryable lets Filter, Sort
            // and Paginate work on that list, so later counts and sums re-enumerate memory, not
            // the database. Each criterion is skipped when empty; keywords match AcKeyView with
            // case-sensitive Contains, the date formatted with search.DateFormat, subject, number
            // and payment method ignoring case, status text as a prefix, and Paid by numeric
            // prefix.
            var docs = SpCall
                .WithContext(Context)
                .WithSql(baseScript)
                .WithParameter("StatusConfirmed", search.StatusConfirmed)
                .WithParameter("StatusNotConfirmed", search.StatusNotConfirmed)
                .WithParameter("DateFrom", search.DateFrom)
                .WithParameter("DateTo", search.DateTo)
                .ExecuteScript<CashRegisterResponse>()
                .ToList()
                .AsQueryable()
                .Where(q =>
                    (!search.OnlyMyDocuments || q.ClerkId == userId) &&
                    (string.IsNullOrEmpty(search.SubjectId) || q.SubjectId == search.SubjectId) &&
                    (paymentMethods.Count == 0 || paymentMethods.Contains(q.PaymentMethodId)) &&
                    (docTypes.Count == 0 || docTypes.Contains(q.DocumentType)) &&
                    (string.IsNullOrEmpty(search.Currency) || q.Currency == search.Currency) &&
                    (string.IsNullOrEmpty(search.Keywords) || 
                    q.AcKeyView.Contains(search.Keywords)
                    || (q.Date != null && q.Date.Value.ToString(search.DateFormat).Contains(search.Keywords)) 
                    || (q.SubjectId != null && q.SubjectId.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase)) 
                    || (q.SubjectId != null && q.SubjectId.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (q.DocumentNumber != null && q.DocumentNumber.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (q.PaymentMethod != null && q.PaymentMethod.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (q.StatusText != null && q.StatusText.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (!string.IsNullOrEmpty(keywordsNumber) &&  q.Paid.ToStringNumber().StartsWith(keywordsNumber))
                    ))
                .Filter(search)
                .Sort(search);

            // LastTen reorders by date descending whatever sort was chosen and keeps ten rows; the
            // Today, month, quarter and custom filters below then narrow those ten, so combining
            // flags can return fewer than ten.
            if (search.SelectLastTen)
            {
                docs = docs.OrderByDescending(o => o.Date).Take(10);
            }

            // Compares the row date for exact equality with midnight of the current local day, so
            // a row whose Date carries a time part is not matched.
            if (search.SelectToday)
            {
                var today = DateTime.Now.Date;
                docs = docs.Where(q => q.Date == today);
            }

            // The cut-off is now minus one month including the current time of day, and since
            // DateTime.Now sits inside the lambda it is read again for each row.
            if (search.SelectLastMonth)
            {
                docs = docs.Where(q => q.Date >= DateTime.Now.AddMonths(-1));
            }

            // Works like the month filter with three months; the flags stack, so month and quarter
            // set together leave only the last month.
            if (search.SelectLastQuarter)
            {
                docs = docs.Where(q => q.Date >= DateTime.Now.AddMonths(-3));
            }

            // Keeps rows from DateFrom up to but not including midnight after search.DateTo as it
            // stands now, that is after the adjustment made at the top of the method.
            if (search.SelectCustom)
            {
                var dateTo = search.DateTo.Date.AddDays(1);
                docs = docs.Where(q => search.DateFrom <= q.Date && q.Date < dateTo);
            }

            var sumVat = docs.Where(q => q.Type == "P").Sum(q => q.Value);
            var sumWithVat = docs.Where(q => q.Type == "I").Sum(q => q.Value);
            // A currency is reported only when every remaining row has the same currency value;
            // mixed currencies, or no rows at all, give an empty string.
            var currencies = docs.Select(q => q.Currency).Distinct().ToList();
            var currency = currencies.Count == 1 ? currencies.FirstOrDefault() : string.Empty;
            // TotalItems and the three sums cover every row left after all filters, while Items
            // holds only the page selected by Paginate.
            var result = new PagedResult<CashRegisterResponse>
            {
                TotalItems = docs.Count(),
                Sum = sumVat - sumWithVat,
                SumVat = sumVat,
                SumWithVat = sumWithVat,
                Currency = currency,
                Items = docs.Paginate(search).ToList()
            };

            return result;
        }

        /// <summary>
        /// Loads a grouped cash report through one of two scripts, filters it by keywords in
        /// memory, totals the filtered rows and returns one sorted page with the totals attached as
        /// JSON.
        /// </summary>
        public PagedResult<CashReportResponse> GetReportPagedResults(CashRegisterSearch search, int userId)
        {
            // Number form of the keywords for the receipt, expense and balance prefix matches;
            // empty disables those three matches.
            var keywordsNumber = search.Keywords.ToNumberFormat();
            var baseScript = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportPaymentMethod");

            // DDW 2 selects the per-subject script and any other value keeps the payment method
            // script; the same DDW value is passed to ToReportResponseModels so the rows are
            // shaped for the script that produced them.
            if (search.DDW == 2)
            {
                baseScript = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportSubject");
            }

            // A document type longer than one character gets its last character appended once, so
            // "AB" is sent as "ABB"; one-character and null types are sent unchanged.
            if (search?.DocumentType?.Length > 1)
            {
                search.DocumentType += search.DocumentType.Last();
            }

            // An empty SubjectId is sent as empty text, and both dates are sent as plain days;
            // unlike GetPagedResults, DateTo is not moved to the next day here.
            var docsDb = SpCall
                .WithContext(Context)
                .WithSql(baseScript)
                .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty(string.Empty))
                .WithParameter("DocType", search.DocumentType)
                .WithParameter("DateFrom", search.DateFrom.Date)
                .WithParameter("DateTo", search.DateTo.Date)
                .ExecuteScript<CashReportDb>()
                .ToReportResponseModels(search.DDW);

            // Subject or payment method and currency match by case-insensitive substring; receipt,
            // expense and their difference match when their formatted number starts with the
            // keyword's number form, so a receipt of 120 and an expense of 20 are also found
            // through the balance 100.
            var docs = docsDb.Where(q => 
                        (string.IsNullOrEmpty(search.Keywords) ||
                            (q.SubjectOrPaymentMethod != null && q.SubjectOrPaymentMethod.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase)) ||
                            (q.Currency != null && q.Currency.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && q.Prejemek.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && q.Izdatek.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && (q.Prejemek - q.Izdatek).ToStringNumber().StartsWith(keywordsNumber))
                        ));

            // The count and the totals are taken over the whole filtered set before sorting and
            // paging, so they describe every matching row, not just the returned page.
            var docsCount = docs.Count();
            var totals = GetTotals(docs);
            var resultItems = docs.Sort(search).Paginate(search).ToList();

            // The totals object is serialized into OtherDataJson with the property names of
            // CashTransactionsReportTotals, and Items holds only the current page.
            var result = new PagedResult<CashReportResponse>
            {
                TotalItems = docsCount,
                OtherDataJson = JsonConvert.SerializeObject(totals),
                Items = resultItems
            };

            return result;
        }

        /// <summary>
        /// Returns the document model of the header with that key, or null when no header matches.
        /// </summary>
        public CashRegDocument GetByAcKey(string acKey)
        {
            var cashReg = GetEntityByAcKey(acKey);

            return cashReg?.ToDocumentModel();
        }

        /// <summary>
        /// Loads the header with its items, clerk and payment method, then replaces the item list
        /// with a separate query that also brings each item's own payment method navigation,
        /// matching items by AcKey.
        /// </summary>
        public THeCashReg GetEntityByAcKey(string acKey)
        {
            var cashReg = DbEntitySet.Include(q => q.THeCashRegItem)
                .Include(q => q.AnclerkNavigation)
                .Include(q => q.AcpaymethodNavigation)
                .FirstOrDefault(q => q.Ackey == acKey);

            // Items are queried only when a header was found, so an unknown key returns null
            // without the second query.
            if (cashReg != null)
            {
                // The replacement list carries AcPayMethodNavigation for every item, which the
                // first Include of THeCashRegItem does not load.
                cashReg.THeCashRegItem = Context.THeCashRegItem
                    .Include(q => q.AcPayMethodNavigation)
                    .Where(q => q.AcKey == acKey)
                    .ToList();
            }

            return cashReg;
        }

        /// <summary>
        /// Builds a new header from the document and starts tracking it; nothing is saved here, so
        /// the row reaches the database only when the caller saves the context.
        /// </summary>
        public THeCashReg Add(CashRegDocument document, int userId)
        {
            // The key comes from GetNewAcKey with the document type and the day of the document
            // date, or default(DateTime) when the date is missing; department, document number and
            // refund start empty or 0, and the insert user and time are set only here.
            var cashReg = new THeCashReg
            {
                Ackey = GetNewAcKey(document.DocumentType, document.Date?.Date ?? default, "tHE_CashReg"),
                Acdoctype = document.DocumentType,
                Acdept = string.Empty,
                AnDocNo = 0,
                Anrefund = 0,
                Actype = document.Type,
                Anuserins = userId,
                Adtimeins = DateTime.Now,
            };

            // The field copy runs before Add so the entity is complete when tracking starts; it
            // also stamps the change user and time, so a new header carries both insert and change
            // stamps.
            Update(cashReg, document, userId);
            DbEntitySet.Add(cashReg);

            return cashReg;
        }

        /// <summary>
        /// Copies the document onto the header found by AcKey and marks it for update;
        /// document.AcKey must name an existing header, because the result of FirstOrDefault is
        /// used without a null check.
        /// </summary>
        public void Update(CashRegDocument document, int userId)
        {
            var cashReg = DbEntitySet.FirstOrDefault(q => q.Ackey == document.AcKey);
            Update(cashReg, document, userId);
            // DbSet.Update marks every property as modified, so on save all columns are written,
            // including those the copy did not touch.
            DbEntitySet.Update(cashReg);
        }

        /// <summary>
        /// Loads the header with its items and recomputes the paid total; an unknown key simply
        /// returns without changes.
        /// </summary>
        public void UpdateValue(string acKey, int exceptQid, int userId)
        {
            var cashReg = GetEntityByAcKey(acKey);
            if (cashReg == null)
            {
                return;
            }

            UpdateValue(cashReg, exceptQid, userId);
        }

        /// <summary>
        /// Anpaid becomes the sum of item amounts skipping the item whose AnQid equals exceptQid,
        /// so items 10, 20 and 5 with ids 1, 2 and 3 and exceptQid 2 give 15; an id that matches no
        /// item sums them all and no items give 0. THeCashRegItem must already be loaded, as
        /// GetEntityByAcKey does.
        /// </summary>
        public void UpdateValue(THeCashReg cashReg, int exceptQid, int userId)
        {
            cashReg.Anpaid = cashReg.THeCashRegItem.Where(q => q.AnQid != exceptQid).Select(q => q.AnAmount).ToList().Sum();
            cashReg.Anuserchg = userId;
            cashReg.Adtimechg = DateTime.Now;
        }

        /// <summary>
        /// Returns the AcKey of the first row the GetTotalLinkedItems script gives for this key, or
        /// null when it returns no rows.
        /// </summary>
        public string GetLinkedAcKey(string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetTotalLinkedItems");

            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("AcKey", acKey)
                .Execute<AcKeyResult>()
                .ToList();

            return result?.FirstOrDefault()?.AcKey;
        }

        /// <summary>
        /// Runs the DeleteCashReg script with the key and the acting user; the returned rows are
        /// not read.
        /// </summary>
        public void Delete(string acKey, int userId)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.DeleteCashReg");

            SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("AcKey", acKey)
                .WithParameter("UserId", userId)
                .Execute<TotalItemsResult>();
        }

        /// <summary>
        /// Runs the DeleteCashRegBPBI script, passing the linked key as AcKeyView together with the
        /// type.
        /// </summary>
        public void DeleteBPBI(string acKey, string acLnkKey, string type)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.DeleteCashRegBPBI");

            SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("AcKey", acKey)
                .WithParameter("AcKeyView", acLnkKey)
                .WithParameter("Type", type)
                .Execute<TotalItemsResult>();
        }

        /// <summary>
        /// Each payment method row becomes a lookup item keyed by AcKey with AcKeyView as its
        /// designation.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPaymentMethods()
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetPaymentMethods");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// Copies the editable document fields onto a header for both Add and Update. The date
        /// keeps only its day part, a null subject becomes empty, both document references are
        /// trimmed with null turned into empty, and the note is trimmed but stays null when
        /// missing.
        /// </summary>
        private void Update(THeCashReg cashReg, CashRegDocument document, int userId)
        {
            cashReg.Addate = document.Date?.Date;
            cashReg.Acsubject = document.SubjectId ?? string.Empty;
            cashReg.Acpaymethod = document.PaymentMethodId;
            cashReg.Anclerk = document.ClerkId;
            cashReg.Acdoc1 = document.Doc1?.Trim() ?? string.Empty;
            cashReg.Acdoc2 = document.Doc2?.Trim() ?? string.Empty;
            cashReg.Addatedoc1 = document.DateDoc1;
            cashReg.Addatedoc2 = document.DateDoc2;
            cashReg.Anuserchg = userId;
            cashReg.Adtimechg = DateTime.Now;
            cashReg.Acnote = document.Note?.Trim();
            // Each create and update writes AcLocked as "F", whatever value the header held
            // before.
            cashReg.AcLocked = "F";
            cashReg.AcStatus = document.Status;
            // The year comes from the document date, and a missing date stores 0.
            cashReg.AnDocYear = document.Date?.Year ?? 0;
            cashReg.Accurrency = document.Currency;
        }

        /// <summary>
        /// Type "I" reads the out receipts script and any other value, null included, reads the in
        /// receipts script; the search term is a case-insensitive prefix on acCashReceipt and an
        /// empty term keeps every row.
        /// </summary>
        public IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetInCashReceipts");

            if (type == "I")
            {
                sql = SqlResourceHelper.GetResourceContent("CashRegister.GetOutCashReceipts");
            }

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<THeSetCashReceipt>()
                .Where(s => string.IsNullOrEmpty(searchTerm) || s.acCashReceipt.ToLower().StartsWith(searchTerm.ToLower()))
                .ToResponseModels();
        }

        /// <summary>
        /// Finds the previous or next key among headers of the same document type, passing the
        /// table and column names to NavigationHelper on the context's connection; isPrevious
        /// chooses the direction.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            return NavigationHelper.DocumentKeySelect(Context.Database.GetDbConnection(),
                "THe_CashReg", "acKey", acKey, "acDocType", docType, isPrevious);
        }

        /// <summary>
        /// Sums receipts, expenses and their difference over every row of the query: rows (100, 40)
        /// and (20, 0) give 120, 40 and 80.
        /// </summary>
        private CashTransactionsReportTotals GetTotals(IQueryable<CashReportResponse> query)
        {
            // Currency is taken from the first row that has a non-empty currency, in the order the
            // query yields rows, and is null when no row has one.
            var result = new CashTransactionsReportTotals
            {
                ReceiptSum = query.Sum(q => q.Prejemek),
                ExpenditureSum = query.Sum(q => q.Izdatek),
                TotalSum = query.Sum(q => q.Prejemek - q.Izdatek),
                Currency = query.FirstOrDefault(q => !string.IsNullOrEmpty(q.Currency))?.Currency,
            };
            return result;
        }

        /// <summary>
        /// Lists the cash register documents linked to a travel order; ToList runs the script
        /// before the projection, and nulls are replaced with a clerk number as text or empty, 0
        /// paid and empty strings.
        /// </summary>
        public IEnumerable<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetCashRegistersForTravelOrder");
            
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<LanreVex.WebApiDomain.Models.TravelOrderCashRegisterResult>()
                .ToList()
                .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegister
                {
                    AcKey = r.acKey,
                    Date = r.adDate,
                    Document = r.acKeyView,
                    Referent = r.anClerk?.ToString() ?? string.Empty,
                    PaidAmount = r.anPaid ?? 0,
                    Currency = r.acCurrency ?? string.Empty,
                    Note = r.acNote ?? string.Empty,
                    AcDocType = r.acDocType ?? string.Empty
                });
        }

        /// <summary>
        /// Same mapping for payment orders linked to the travel order, with CalcZnesek copied as
        /// returned, null included.
        /// </summary>
        public IEnumerable<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetPaymentOrdersForTravelOrder");
            
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<LanreVex.WebApiDomain.Models.TravelOrderCashRegisterResult>()
                .ToList()
                .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderPaymentOrder
                {
                    AcKey = r.acKey,
                    Date = r.adDate,
                    Document = r.acKeyView,
                    Referent = r.anClerk?.ToString() ?? string.Empty,
                    PaidAmount = r.anPaid ?? 0,
                    Currency = r.acCurrency ?? string.Empty,
                    Note = r.acNote ?? string.Empty,
                    CalcZnesek = r.CalcZNESEK,
                    AcDocType = r.acDocType ?? string.Empty
                });
        }

        /// <summary>
        /// Builds the data for a cash register payout on a travel order: the distribution items,
        /// the calculated amount to pay, the per-currency amounts from the temp table and the
        /// default document type.
        /// </summary>
        public LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string currency = null, bool includeItems = true)
        {
            // An unknown travel order throws before any query runs or the connection is opened.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            // An explicit currency wins, then the travel order's currency, and "EUR" is used only
            // when both are null.
            var distributionCurrency = currency ?? travelOrder.AcCurrency ?? "EUR";

            // The calculation date used by the item script is AdDateCalc when set, otherwise the
            // order date.
            var distributionDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;

            var distributionItems = new List<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionItem>();
            // With includeItems false the item script is skipped, the list stays empty and
            // HasItems is false.
            if (includeItems)
            {
                var itemsSql = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                // cFgn is "D" here and in the value return data, and null in the payment order
                // distribution; Selected is true only for "T", and missing amounts become 0.
                distributionItems = SpCall.WithContext(Context)
                    .WithSql(itemsSql)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", distributionCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", "D")
                    .WithParameter("dDate", distributionDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionItem
                    {
                        Id = r.anID,
                        AcKey = r.acKey ?? string.Empty,
                        Selected = r.acSelected == "T",
                        Type = r.acTrvlType ?? string.Empty,
                        TypeExp = r.anTypeExp,
                        Value = r.anValue.GetValueOrDefault(),
                        Paid = r.anPayedCRAll.GetValueOrDefault(),
                        RemainingToPay = r.anValueForPay.GetValueOrDefault()
                    })
                    .ToList();
            }

            // The connection is opened only when closed and that fact is kept, so finally closes
            // only what this method opened and a caller's open connection stays open.
            var connection = Context.Database.GetDbConnection();
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();

            try
            {
                // The temp table is created in this session before the calculation procedure runs
                // and before it is read back below.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // First anValue for the order from the view; no row or a database null leaves
                // sitanValue null, which the procedure then receives as DBNull.
                decimal? sitanValue = null;
                using (var sitanCommand = connection.CreateCommand())
                {
                    sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var acKeyParam = sitanCommand.CreateParameter();
                    acKeyParam.ParameterName = "@acKey";
                    acKeyParam.Value = travelOrderAcKey;
                    sitanCommand.Parameters.Add(acKeyParam);

                    var sitanResult = sitanCommand.ExecuteScalar();
                    sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
                }

                decimal totalAmount = 0;
                string overCountries = null;
                // Calls the calculation procedure with lDovoli0 "T", lObr1450 "F", lVracilo "F",
                // an empty cValuta, the order's own currency as fValutaPN and the distribution
                // currency as cCalcValuta; it returns the amount as a double and a one-character
                // result.
                using (var calcCommand = connection.CreateCommand())
                {
                    calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    calcCommand.CommandType = CommandType.StoredProcedure;

                    var keyParam = calcCommand.CreateParameter();
                    keyParam.ParameterName = "@pKljuc";
                    keyParam.Value = travelOrderAcKey;
                    calcCommand.Parameters.Add(keyParam);

                    var dovoli0Param = calcCommand.CreateParameter();
                    dovoli0Param.ParameterName = "@lDovoli0";
                    dovoli0Param.Value = "T";
                    calcCommand.Parameters.Add(dovoli0Param);

                    var valutaParam = calcCommand.CreateParameter();
                    valutaParam.ParameterName = "@cValuta";
                    valutaParam.Value = string.Empty;
                    calcCommand.Parameters.Add(valutaParam);

                    var obr1450Param = calcCommand.CreateParameter();
                    obr1450Param.ParameterName = "@lObr1450";
                    obr1450Param.Value = "F";
                    calcCommand.Parameters.Add(obr1450Param);

                    var vracilo = calcCommand.CreateParameter();
                    vracilo.ParameterName = "@lVracilo";
                    vracilo.Value = "F";
                    calcCommand.Parameters.Add(vracilo);

                    var fValutaPN = calcCommand.CreateParameter();
                    fValutaPN.ParameterName = "@fValutaPN";
                    fValutaPN.Value = travelOrder.AcCurrency ?? string.Empty;
                    calcCommand.Parameters.Add(fValutaPN);

                    var sitanValueParam = calcCommand.CreateParameter();
                    sitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                    sitanValueParam.Value = (object?)sitanValue ?? DBNull.Value;
                    calcCommand.Parameters.Add(sitanValueParam);

                    var calcValutaParam = calcCommand.CreateParameter();
                    calcValutaParam.ParameterName = "@cCalcValuta";
                    calcValutaParam.Value = distributionCurrency;
                    calcCommand.Parameters.Add(calcValutaParam);

                    var napacanoParam = calcCommand.CreateParameter();
                    napacanoParam.ParameterName = "@nZaIzplacilo";
                    napacanoParam.DbType = System.Data.DbType.Double;
                    napacanoParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(napacanoParam);

                    var lResultParam = calcCommand.CreateParameter();
                    lResultParam.ParameterName = "@lResult";
                    lResultParam.DbType = System.Data.DbType.String;
                    lResultParam.Size = 1;
                    lResultParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(lResultParam);

                    // Output values are read after ExecuteNonQuery; a DBNull amount leaves the
                    // total at 0.
                    calcCommand.ExecuteNonQuery();

                    if (napacanoParam.Value != DBNull.Value)
                    {
                        totalAmount = Convert.ToDecimal(napacanoParam.Value);
                    }

                    // A DBNull result turns into null through the as cast and is then handled like
                    // any value other than "T".
                    overCountries = lResultParam.Value as string;
                }

                // Read currency distribution from #lHR_TrvlCostDrvPayed temp table
                var currencyDistribution = new List<LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution>();
                // Reads every row left in the temp table after the procedure call; a null currency
                // becomes empty, a null amount becomes 0 and currencies are trimmed of surrounding
                // spaces.
                using (var readCommand = connection.CreateCommand())
                {
                    readCommand.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                    using (var reader = readCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var itemCurrency = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            var amount = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                            currencyDistribution.Add(new LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution
                            {
                                Currency = itemCurrency?.Trim() ?? string.Empty,
                                Amount = amount
                            });
                        }
                    }
                }

                // Any result other than "T" zeroes the total even when the procedure returned an
                // amount, so 80 with "F" is reported as 0; the per-currency list is still returned
                // unchanged.
                if (string.IsNullOrEmpty(overCountries) || overCountries != "T")
                {
                    totalAmount = 0;
                }

                // GetDefaultCashRegisterDocumentTypeForTravelOrder loads the travel order again
                // through the manager for the same key.
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionResponse
                {
                    Items = distributionItems,
                    TotalAmount = totalAmount,
                    DefaultDocumentType = GetDefaultCashRegisterDocumentTypeForTravelOrder(travelOrderAcKey),
                    HasItems = includeItems && distributionItems.Any(),
                    Currency = distributionCurrency,
                    Currencies = currencyDistribution
                };
            }
            finally
            {
                // Runs on success and on exceptions alike, and closes only a connection this
                // method opened that is still open.
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Same payment data as the cash register distribution, but items are loaded with a null
        /// cFgn, the default type is the payment order type, and a paid flag is derived from two
        /// scripts when the calculation result is not "T".
        /// </summary>
        public LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string currency = null, bool includeItems = true)
        {
            // An unknown travel order throws before any query runs or the connection is opened.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            // Currency precedence: argument, then the travel order's currency, then "EUR".
            var distributionCurrency = currency ?? travelOrder.AcCurrency ?? "EUR";

            // AdDateCalc when set, otherwise AdDate, as in the other distribution methods.
            var distributionDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;

            var distributionItems = new List<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionItem>();
            // Skipping the items leaves an empty list and a false HasItems.
            if (includeItems)
            {
                var itemsSql = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                // The only parameter that differs from the cash register distribution is cFgn,
                // sent here as null instead of "D".
                distributionItems = SpCall.WithContext(Context)
                    .WithSql(itemsSql)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", distributionCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", null)
                    .WithParameter("dDate", distributionDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionItem
                    {
                        Id = r.anID,
                        AcKey = r.acKey ?? string.Empty,
                        Selected = r.acSelected == "T",
                        Type = r.acTrvlType ?? string.Empty,
                        TypeExp = r.anTypeExp,
                        Value = r.anValue.GetValueOrDefault(),
                        Paid = r.anPayedCRAll.GetValueOrDefault(),
                        RemainingToPay = r.anValueForPay.GetValueOrDefault()
                    })
                    .ToList();
            }

            // Opened only if closed, so finally leaves a caller's open connection as it found it.
            var connection = Context.Database.GetDbConnection();
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();

            try
            {
                // Ensure temp tables exist before calling pHR_NarediTabeloPotNalValutaBI
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
                decimal? sitanValue = null;
                // No row or a database null leaves sitanValue null, sent to the procedure as
                // DBNull.
                using (var sitanCommand = connection.CreateCommand())
                {
                    sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var acKeyParam = sitanCommand.CreateParameter();
                    acKeyParam.ParameterName = "@acKey";
                    acKeyParam.Value = travelOrderAcKey;
                    sitanCommand.Parameters.Add(acKeyParam);

                    var sitanResult = sitanCommand.ExecuteScalar();
                    sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
                }

                // Calculate amount to pay using pHR_NarediTabeloPotNalValutaBI stored procedure
                decimal totalAmount = 0;
                // Stays null when the procedure returns DBNull, which counts as a result other
                // than "T".
                string overCountries = null;
                // Same flags and currencies as the cash register distribution; lVracilo is "F"
                // here too.
                using (var calcCommand = connection.CreateCommand())
                {
                    calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    calcCommand.CommandType = CommandType.StoredProcedure;
                    
                    var keyParam = calcCommand.CreateParameter();
                    keyParam.ParameterName = "@pKljuc";
                    keyParam.Value = travelOrderAcKey;
                    calcCommand.Parameters.Add(keyParam);
                    
                    var dovoli0Param = calcCommand.CreateParameter();
                    dovoli0Param.ParameterName = "@lDovoli0";
                    dovoli0Param.Value = "T"; // True
                    calcCommand.Parameters.Add(dovoli0Param);
                    
                    var valutaParam = calcCommand.CreateParameter();
                    valutaParam.ParameterName = "@cValuta";
                    valutaParam.Value = string.Empty;
                    calcCommand.Parameters.Add(valutaParam);
                    
                    var obr1450Param = calcCommand.CreateParameter();
                    obr1450Param.ParameterName = "@lObr1450";
                    obr1450Param.Value = "F"; // False
                    calcCommand.Parameters.Add(obr1450Param);
                    
                    var vracilo = calcCommand.CreateParameter();
                    vracilo.ParameterName = "@lVracilo";
                    vracilo.Value = "F"; // False
                    calcCommand.Parameters.Add(vracilo);
                    
                    var fValutaPN = calcCommand.CreateParameter();
                    fValutaPN.ParameterName = "@fValutaPN";
                    fValutaPN.Value = travelOrder.AcCurrency ?? string.Empty;
                    calcCommand.Parameters.Add(fValutaPN);
                    
                    var sitanValueParam = calcCommand.CreateParameter();
                    sitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                    sitanValueParam.Value = (object?)sitanValue ?? DBNull.Value; // SITAN_value from vHR_TrvlValueFormPrimCurrency
                    calcCommand.Parameters.Add(sitanValueParam);
                    
                    var calcValutaParam = calcCommand.CreateParameter();
                    calcValutaParam.ParameterName = "@cCalcValuta";
                    calcValutaParam.Value = distributionCurrency;
                    calcCommand.Parameters.Add(calcValutaParam);

                    var napacanoParam = calcCommand.CreateParameter();
                    napacanoParam.ParameterName = "@nZaIzplacilo";
                    napacanoParam.DbType = System.Data.DbType.Double;
                    napacanoParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(napacanoParam);

                    var lResultParam = calcCommand.CreateParameter();
                    lResultParam.ParameterName = "@lResult";
                    lResultParam.DbType = System.Data.DbType.String;
                    lResultParam.Size = 1;
                    lResultParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(lResultParam);

                    // Outputs are filled once the procedure has run; DBNull leaves the amount at
                    // 0.
                    calcCommand.ExecuteNonQuery();

                    if (napacanoParam.Value != DBNull.Value)
                    {
                        totalAmount = Convert.ToDecimal(napacanoParam.Value);
                    }

                    overCountries = lResultParam.Value as string;
                }

                // Read result from #lHR_TrvlCostDrvPayed temp table
                var currencyDistribution = new List<LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution>();
                // Every temp table row is turned into a currency entry with trimmed currency,
                // empty for null, and 0 for a null amount.
                using (var readCommand = connection.CreateCommand())
                {
                    readCommand.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                    using (var reader = readCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var itemCurrency = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            var amount = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                            currencyDistribution.Add(new LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution
                            {
                                Currency = itemCurrency?.Trim() ?? string.Empty,
                                Amount = amount
                            });
                        }
                    }
                }

                // If result is not "T" (True), set TotalAmount to 0
                if (string.IsNullOrEmpty(overCountries) || overCountries != "T")
                {
                    // The amount is zeroed, but the per-currency list read above is kept.
                    totalAmount = 0;
                }

                // Comes from the travel order document type's AcDocTypeCashRegPay, and is null
                // when none is set.
                var defaultDocType = GetDefaultPaymentOrderDocumentTypeForTravelOrder(travelOrderAcKey);

                // The paid checks run only when the result is not "T"; with "T" the flag stays
                // false and neither script runs.
                var isPaymentOrderPaid = false;
                if (string.IsNullOrEmpty(overCountries) || overCountries != "T")
                {
                    // A row returned by the CheckIsCashFlow script marks the payment order as
                    // paid.
                    var cashFlowScript = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIsCashFlow");
                    var cashFlowResult = SpCall.WithContext(Context)
                        .WithSql(cashFlowScript)
                        .WithParameter("acKey", travelOrderAcKey)
                        .ExecuteScript<TravelOrderDeleteStatus>()
                        .FirstOrDefault();
                    // Any returned row counts; its contents are not inspected.
                    if (cashFlowResult != null)
                    {
                        isPaymentOrderPaid = true;
                    }

                    // The CheckIsPayOrder script runs only when the cash flow check found nothing,
                    // so at most one of the two scripts sets the flag.
                    if (!isPaymentOrderPaid)
                    {
                        var payOrderScript = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIsPayOrder");
                        var payOrderResult = SpCall.WithContext(Context)
                            .WithSql(payOrderScript)
                            .WithParameter("acKey", travelOrderAcKey)
                            .ExecuteScript<TravelOrderDeleteStatus>()
                            .FirstOrDefault();
                        if (payOrderResult != null)
                        {
                            isPaymentOrderPaid = true;
                        }
                    }
                }

                // TotalAmount is 0 whenever the paid checks ran, because both depend on the same
                // non-"T" result.
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionResponse
                {
                    Items = distributionItems,
                    TotalAmount = totalAmount,
                    DefaultDocumentType = defaultDocType,
                    HasItems = includeItems && distributionItems.Any(),
                    Currency = distributionCurrency,
                    Currencies = currencyDistribution,
                    IsPaymentOrderPaid = isPaymentOrderPaid
                };
            }
            finally
            {
                // Closes only a connection that this method opened and that is still open.
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds default data for returning money on a travel order: per-currency amounts, the
        /// amount to return in the chosen currency, every distribution item and the default return
        /// document type.
        /// </summary>
        public LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string currency = null)
        {
            // An unknown travel order throws before the connection is opened.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            // Currency precedence: argument, travel order currency, then "EUR"; the date is
            // AdDateCalc, else AdDate.
            var distributionCurrency = currency ?? travelOrder.AcCurrency ?? "EUR";
            var distributionDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;
            // Opened only if closed so the temp table created below stays in the same session
            // until it is read.
            var connection = Context.Database.GetDbConnection();
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();

            try
            {
                // Created before the calculation procedure and the read of the temp table.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Null when the view has no row or a database null, and then passed to the
                // procedure as DBNull.
                decimal? sitanValue = null;
                using (var sitanCommand = connection.CreateCommand())
                {
                    sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var acKeyParam = sitanCommand.CreateParameter();
                    acKeyParam.ParameterName = "@acKey";
                    acKeyParam.Value = travelOrderAcKey;
                    sitanCommand.Parameters.Add(acKeyParam);

                    var sitanResult = sitanCommand.ExecuteScalar();
                    sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
                }

                decimal totalAmount = 0;
                string overCountries = null;
                // Same call as the distribution methods except that lVracilo is sent as "T".
                using (var calcCommand = connection.CreateCommand())
                {
                    calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    calcCommand.CommandType = CommandType.StoredProcedure;

                    var keyParam = calcCommand.CreateParameter();
                    keyParam.ParameterName = "@pKljuc";
                    keyParam.Value = travelOrderAcKey;
                    calcCommand.Parameters.Add(keyParam);

                    var dovoli0Param = calcCommand.CreateParameter();
                    dovoli0Param.ParameterName = "@lDovoli0";
                    dovoli0Param.Value = "T";
                    calcCommand.Parameters.Add(dovoli0Param);

                    var valutaParam = calcCommand.CreateParameter();
                    valutaParam.ParameterName = "@cValuta";
                    valutaParam.Value = string.Empty;
                    calcCommand.Parameters.Add(valutaParam);

                    var obr1450Param = calcCommand.CreateParameter();
                    obr1450Param.ParameterName = "@lObr1450";
                    obr1450Param.Value = "F";
                    calcCommand.Parameters.Add(obr1450Param);

                    var vracilo = calcCommand.CreateParameter();
                    vracilo.ParameterName = "@lVracilo";
                    // This flag is "T" here and in CreateTravelOrderValueReturn, and "F" in the
                    // payout and payment methods.
                    vracilo.Value = "T";
                    calcCommand.Parameters.Add(vracilo);

                    var fValutaPN = calcCommand.CreateParameter();
                    fValutaPN.ParameterName = "@fValutaPN";
                    fValutaPN.Value = travelOrder.AcCurrency ?? string.Empty;
                    calcCommand.Parameters.Add(fValutaPN);

                    var sitanValueParam = calcCommand.CreateParameter();
                    sitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                    sitanValueParam.Value = (object?)sitanValue ?? DBNull.Value;
                    calcCommand.Parameters.Add(sitanValueParam);

                    var calcValutaParam = calcCommand.CreateParameter();
                    calcValutaParam.ParameterName = "@cCalcValuta";
                    calcValutaParam.Value = distributionCurrency;
                    calcCommand.Parameters.Add(calcValutaParam);

                    var napacanoParam = calcCommand.CreateParameter();
                    napacanoParam.ParameterName = "@nZaIzplacilo";
                    napacanoParam.DbType = System.Data.DbType.Double;
                    napacanoParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(napacanoParam);

                    var lResultParam = calcCommand.CreateParameter();
                    lResultParam.ParameterName = "@lResult";
                    lResultParam.DbType = System.Data.DbType.String;
                    lResultParam.Size = 1;
                    lResultParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(lResultParam);

                    // A DBNull amount output leaves the total at 0.
                    calcCommand.ExecuteNonQuery();

                    if (napacanoParam.Value != DBNull.Value)
                    {
                        totalAmount = Convert.ToDecimal(napacanoParam.Value);
                    }

                    // A DBNull result becomes null and is treated as not "T".
                    overCountries = lResultParam.Value as string;
                }

                // Read currency distribution from #lHR_TrvlCostDrvPayed temp table
                var currencyDistribution = new List<LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution>();
                // Reads all temp table rows, trimming currencies and mapping nulls to empty and 0.
                using (var readCommand = connection.CreateCommand())
                {
                    readCommand.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                    using (var reader = readCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var itemCurrency = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            var amount = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                            currencyDistribution.Add(new LanreVex.WebApi.Contracts.TravelOrders.v2.CurrencyDistribution
                            {
                                Currency = itemCurrency?.Trim() ?? string.Empty,
                                Amount = amount
                            });
                        }
                    }
                }

                // Total is the remaining amount of the selected currency from the currency distribution
                if (!string.IsNullOrEmpty(overCountries) && overCountries == "T" && currencyDistribution.Any())
                {
                    // With a "T" result and temp table rows, the total is the sum of the rows in
                    // the chosen currency, compared ignoring case: EUR 30, eur 10 and USD 5 with
                    // EUR chosen give 40, and no matching row gives 0.
                    totalAmount = System.Linq.Enumerable.Sum(currencyDistribution.Where(c => string.Equals(c.Currency, distributionCurrency, StringComparison.OrdinalIgnoreCase)), c => c.Amount);
                }
                else if (totalAmount != 0)
                {
                    // Rounds to two places with halves away from zero, so 12.345 becomes 12.35;
                    // since a non-"T" result is zeroed further down, this rounding only survives
                    // when the result is "T" and the temp table has no rows.
                    totalAmount = Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero);
                }

                // Items are always loaded here, with cFgn "D" and the same currency and date as
                // the distribution.
                var itemsSql = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                var items = SpCall.WithContext(Context)
                    .WithSql(itemsSql)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", distributionCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", "D")
                    .WithParameter("dDate", distributionDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r =>
                    {
                        var selected = r.acSelected == "T";
                        var paid = r.anPayedCRAll.GetValueOrDefault();
                        decimal value;
                        decimal remainingToPay;
                        // A selected row takes the view value as its value when one was found,
                        // with remaining = value - paid, so 500 and 120 paid give 380; other rows
                        // keep the script's value and remaining amount.
                        if (selected && sitanValue.HasValue)
                        {
                            value = sitanValue.Value;
                            remainingToPay = value - paid;
                        }
                        else
                        {
                            value = r.anValue.GetValueOrDefault();
                            remainingToPay = r.anValueForPay.GetValueOrDefault();
                        }

                        return new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderCashRegisterDistributionItem
                        {
                            Id = r.anID,
                            AcKey = r.acKey ?? string.Empty,
                            Selected = selected,
                            Type = r.acTrvlType ?? string.Empty,
                            TypeExp = r.anTypeExp,
                            Value = value,
                            Paid = paid,
                            RemainingToPay = remainingToPay
                        };
                    })
                    .ToList();

                // The private overload reuses the already loaded travel order, so no second Get is
                // needed here.
                var defaultDocType = GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrder);
                // Applied after the currency sum, so a result other than "T" always ends with a
                // total of 0 whatever was computed above.
                if (string.IsNullOrEmpty(overCountries) || overCountries != "T")
                {
                    totalAmount = 0;
                }

                // HasItems depends only on the item rows; HasExistingValueReturn is always false
                // and Message is null.
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderValueReturnDefaultDataResponse
                {
                    Currencies = currencyDistribution,
                    Items = items,
                    DefaultDocumentType = defaultDocType,
                    TotalAmount = totalAmount,
                    Currency = distributionCurrency,
                    HasItems = items.Any(),
                    HasExistingValueReturn = false,
                    Message = null
                };
            }
            finally
            {
                // Closes only what this method opened.
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists cash register document types of set "B" and type "I"; the travel order is loaded
        /// only to check that it exists, and rows are sorted by type then designation with
        /// duplicate types kept.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            return Context.VPaSetDocTypeLookups
                .Where(x => x.AcSetOf == "B" && x.AcType == "I")
                .OrderBy(x => x.AcDocType)
                .ThenBy(x => x.AcDocTypeView)
                .Select(x => new LookupItemResponse
                {
                    Key = x.AcDocType,
                    Designation = x.AcDocTypeView,
                    Name = x.AcName
                })
                .ToList();
        }

        /// <summary>
        /// Same set and type filter as the cash register list, but grouped by AcDocType so each
        /// type appears once with the designation and name of its group's first row.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            return Context.VPaSetDocTypeLookups
                .Where(x => x.AcSetOf == "B" && x.AcType == "I")
                .GroupBy(x => x.AcDocType)
                .Select(g => new LookupItemResponse
                {
                    Key = g.Key,
                    Designation = g.First().AcDocTypeView,
                    Name = g.First().AcName
                })
                .OrderBy(x => x.Key)
                .ThenBy(x => x.Designation)
                .ToList();
        }

        /// <summary>
        /// Lists return document types of set "B" and type "P" in the same order, after the same
        /// existence check on the travel order.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            return Context.VPaSetDocTypeLookups
                .Where(x => x.AcSetOf == "B" && x.AcType == "P")
                .OrderBy(x => x.AcDocType)
                .ThenBy(x => x.AcDocTypeView)
                .Select(x => new LookupItemResponse
                {
                    Key = x.AcDocType,
                    Designation = x.AcDocTypeView,
                    Name = x.AcName
                })
                .ToList();
        }

        /// <summary>
        /// Returns null when the travel order or its document type is not found; otherwise returns
        /// AcDocTypeCashRegPreePay as stored, which may be null or empty.
        /// </summary>
        public string GetDefaultCashRegisterDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                return null;
            }

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
            {
                return null;
            }

            var paymentType = documentType.AcDocTypeCashRegPreePay;
            if (string.IsNullOrEmpty(paymentType))
            {
                paymentType = documentType.AcDocTypeCashRegPreePay;
            }

            return paymentType;
        }

        /// <summary>
        /// Loads the travel order and hands it to the private overload, which returns null for a
        /// missing order.
        /// </summary>
        public string GetDefaultValueReturnDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            return GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrder);
        }

        /// <summary>
        /// Picks the document type for a value return from the travel order's document type
        /// settings.
        /// </summary>
        private string GetDefaultValueReturnDocumentTypeForTravelOrder(VRwTrvl travelOrder)
        {
            if (travelOrder == null)
            {
                return null;
            }

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
            {
                return null;
            }

            // AcDocTypeCashReg is used when set; when it is null or empty the prepay type is taken
            // instead, so an empty return type with a prepay type set returns the prepay type.
            var returnType = documentType.AcDocTypeCashReg;
            if (string.IsNullOrEmpty(returnType))
            {
                returnType = documentType.AcDocTypeCashRegPreePay;
            }

            return returnType;
        }

        /// <summary>
        /// Creates a cash register expenditure for a travel order with raw commands: it settles the
        /// amount from the request or the calculation procedure, prepares the temp tables, picks a
        /// new key, inserts the header, then inserts item and link rows either per cost group or
        /// per remaining cost driver.
        /// </summary>
        public LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderCashRegisterExpenditureRequest request, int userId)
        {
            // Turns null into empty text and trims it, so values are stored and length-checked
            // without surrounding spaces.
            static string Normalize(string? value) => (value ?? string.Empty).Trim();

            // Throws ArgumentException naming the field, the trimmed length, the limit and the
            // value when the trimmed text is longer than max; a 9-character document type against
            // a limit of 8 fails.
            static void EnsureMax(string field, string value, int max)
            {
                value = value?.Trim() ?? string.Empty;
                if (value.Length > max)
                {
                    throw new ArgumentException($"{field} is too long ({value.Length} > {max}). Value: '{value}'");
                }
            }

            // An unknown travel order throws before any validation or database work.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            // Department from the order, and the subject is the order's worker when set, otherwise
            // its subject.
            var department = travelOrder.AcDept ?? string.Empty;
            var subjectName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
            // Only a null request type falls back to the default; an empty string from the request
            // is kept and fails the check below.
            var documentType = request?.DocumentType ?? GetDefaultCashRegisterDocumentTypeForTravelOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(documentType))
            {
                throw new ArgumentException("Document type is required");
            }

            // Currency and date fall back only on null: request value, then travel order currency
            // or AdDateCalc, then "EUR" or AdDate.
            var currency = request?.Currency ?? travelOrder.AcCurrency ?? "EUR";
            var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // Normalizing first means the limits below and the inserted values both use the
            // trimmed text.
            documentType = Normalize(documentType);
            currency = Normalize(currency);
            subjectName = Normalize(subjectName);
            department = Normalize(department);

            // All limits are checked before the connection is opened, so an over-long value throws
            // with nothing written.
            EnsureMax("acKey", travelOrderAcKey, 26);
            EnsureMax("acDocType", documentType, 8);
            EnsureMax("acSubject", subjectName, 60);
            EnsureMax("acDept", department, 60);
            EnsureMax("acPayMethod", "12", 6);
            EnsureMax("acCurrency", currency, 6);

            // The connection is opened only when closed, and everything below runs on it so the
            // temp tables created here stay in one session.
            var connection = Context.Database.GetDbConnection();
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();

            try
            {
                // Ensure required temp tables exist before calling stored procedures.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
                decimal? sitanValue = null;
                // No view row or a database null leaves sitanValue null, sent to the procedure as
                // DBNull.
                using (var sitanCommand = connection.CreateCommand())
                {
                    sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var acKeyParam = sitanCommand.CreateParameter();
                    acKeyParam.ParameterName = "@acKey";
                    acKeyParam.Value = travelOrderAcKey;
                    sitanCommand.Parameters.Add(acKeyParam);

                    var sitanResult = sitanCommand.ExecuteScalar();
                    sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
                }

                decimal totalAmount = 0m;
                string overCountries = null;
                // A positive requested amount skips the calculation: it becomes the total and the
                // result counts as "T"; a missing, zero or negative amount runs the procedure
                // instead.
                if (request != null && request.Amount.HasValue && request.Amount.Value > 0)
                {
                    totalAmount = request.Amount.Value;
                    overCountries = "T";
                }
                else
                {
                    // Same calculation inputs as the read methods with lVracilo "F", built as
                    // SqlParameter objects, with a Float amount output and an NChar(1) result
                    // output.
                    using (var calcCommand = connection.CreateCommand())
                    {
                        calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                        calcCommand.CommandType = CommandType.StoredProcedure;

                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", travelOrder.AcCurrency ?? string.Empty));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object?)sitanValue ?? DBNull.Value));
                        calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", currency));

                        var isovaJePO = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.Output };
                        var isovaJePOResult = new Microsoft.Data.SqlClient.SqlParameter("@lResult", System.Data.SqlDbType.NChar, 1) { Direction = System.Data.ParameterDirection.Output };
                        calcCommand.Parameters.Add(isovaJePO);
                        calcCommand.Parameters.Add(isovaJePOResult);

                        calcCommand.ExecuteNonQuery();

                        if (isovaJePO.Value != DBNull.Value)
                        {
                            totalAmount = Convert.ToDecimal(isovaJePO.Value);
                        }

                        overCountries = isovaJePOResult.Value as string;
                    }

                    // A result other than "T" or an amount of 0 or less throws here, before the
                    // header is inserted, so only the temp table exists at that point.
                    if (string.IsNullOrEmpty(overCountries) || overCountries != "T" || totalAmount <= 0)
                    {
                        throw new InvalidOperationException("Cannot create cash register expenditure: no amount to pay");
                    }
                }

                // The item temp table is created before the prep procedure runs, which receives
                // the key, currency and date and nulls for the pay order value, pay order key and
                // cFgn.
                EnsureTempTable("lhr_trvlCashRegItem");
                using (var prepCommand = connection.CreateCommand())
                {
                    prepCommand.CommandText = "pHR_TrvlCashRegItemPrep";
                    prepCommand.CommandType = CommandType.StoredProcedure;

                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));

                    prepCommand.ExecuteNonQuery();
                }

                // Fills the second temp table with the amount still open per currency and cost
                // driver, value minus paid, so 200 with 150 paid is stored as 50; only the
                // non-distributed branch reads it.
                EnsureTempTable("lHR_TrvlPayedValue");
                using (var prepValueCommand = connection.CreateCommand())
                {
                    prepValueCommand.CommandText = "INSERT INTO #lHR_TrvlPayedValue select acCurrency, acCostDrv, anValue-IzplacanoBI as anAmount from vHR_TrvlCostDrvPayedValue where acKey = @acKey";
                    prepValueCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    prepValueCommand.ExecuteNonQuery();
                }

                string? newAcKey = null;
                // Builds the next key for the document type and date: the key procedure gives a
                // prefix, the highest existing key with that prefix is advanced, and the first key
                // is built when none exists.
                using (var keyCommand = connection.CreateCommand())
                {
                    keyCommand.CommandText = "pPA_SysParamKeyGet";
                    keyCommand.CommandType = CommandType.StoredProcedure;
                    keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", documentType));
                    keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13)
                    {
                        Direction = System.Data.ParameterDirection.Output
                    };
                    keyCommand.Parameters.Add(prefixParam);
                    keyCommand.ExecuteNonQuery();

                    // A DBNull prefix becomes empty, and an empty prefix skips straight to
                    // GetNewAcKey below.
                    var prefix = prefixParam.Value as string ?? string.Empty;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        // Find the last used key with this prefix and increment
                        using (var findLastKeyCommand = connection.CreateCommand())
                        {
                            // Takes the highest key by text order; keys made of the prefix and
                            // zero-padded digits have equal length, so text order matches number
                            // order and ...00000010 sorts after ...00000009.
                            findLastKeyCommand.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                            findLastKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                            var lastKey = findLastKeyCommand.ExecuteScalar() as string;

                            if (!string.IsNullOrEmpty(lastKey))
                            {
                                // Extract the numeric part and increment
                                using (var getNewKeyCommand = connection.CreateCommand())
                                {
                                    // The parse procedure returns the key that follows lastKey for
                                    // the given prefix in a 13-character output; a DBNull output
                                    // leaves newAcKey null for the fallback below.
                                    getNewKeyCommand.CommandText = "pHE_GetNewKeyParse";
                                    getNewKeyCommand.CommandType = CommandType.StoredProcedure;
                                    getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", lastKey));
                                    getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                    var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13)
                                    {
                                        Direction = System.Data.ParameterDirection.Output
                                    };
                                    getNewKeyCommand.Parameters.Add(newKeyParam);
                                    getNewKeyCommand.ExecuteNonQuery();
                                    newAcKey = newKeyParam.Value as string;
                                }
                            }
                            else
                            {
                                // No existing keys with this prefix, create the first key
                                var numLength = 13 - prefix.Length;
                                // A prefix of 13 or more characters leaves no room for digits and
                                // throws before the header is inserted.
                                if (numLength <= 0)
                                {
                                    throw new InvalidOperationException(
                                        $"Cash register key prefix too long ({prefix.Length} > 12). Prefix: '{prefix}'");
                                }

                                // The first number is 1, padded with zeros to numLength.
                                newAcKey = prefix + "1".PadLeft(numLength, '0');
                            }
                        }
                    }
                }

                // Used when the prefix was empty or the parse procedure returned nothing.
                if (string.IsNullOrEmpty(newAcKey))
                {
                    newAcKey = GetNewAcKey(documentType, date, "tHE_CashReg");
                }

                // Any key longer than 13 characters throws here, before the header row is written.
                EnsureMax("newAcKey", newAcKey, 13);
                using (var insertCommand = connection.CreateCommand())
                {
                    // The date is sent as yyyyMMdd text for the server to convert, so its time of
                    // day is not stored.
                    var dateStr = date.ToString("yyyyMMdd");
                    // Inserts the header with pay method "12", type "I", the acting user as clerk
                    // and the settled total as paid; columns not listed take the table defaults.
                    insertCommand.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";

                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", documentType));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", dateStr));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjectName));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "I"));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", totalAmount));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));

                    insertCommand.ExecuteNonQuery();
                }

                // Item numbers start at 1 and advance only for rows actually inserted; the same
                // number is used as the item's anNo and as the link's anLnkNo.
                var itemNumber = 1;

                // Only Distributed == true takes the grouped cost path; false or null uses the
                // remaining amounts in the temp table.
                if (request != null && request.Distributed == true)
                {
                    var itemsWithAmounts = new List<(string code, string cost, int? typeExp, string typeName, decimal value)>();
                    
                    // Sums the order's other-cost values in the chosen currency per cost driver,
                    // set, type and type name, sorted by cost driver descending.
                    using (var distributionCommand = connection.CreateCommand())
                    {
                        distributionCommand.CommandText = @"select P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName, sum(P.anValue) as anValue 
                                                from vHR_TrvlCostDrvOtherCostValue P 
                                                join tHR_Trvl G on P.acKey = G.acKey 
                                                left join vHR_TrvlOtherCostType T on P.anTypeExp = T.anType and G.acDocType = T.acDocType 
                                                where P.acKey = @acKey and P.acCurrency = @currency 
                                                group by P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName 
                                                order by P.acCostDrv desc, P.acSetOf, P.anTypeExp";
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));

                        using (var reader = distributionCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var costCode = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                                var setOf = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                                var typeExp = reader.IsDBNull(2) ? (int?)null : reader.GetInt32(2);
                                var typeName = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                                var totalValue = reader.IsDBNull(4) ? 0m : reader.GetDecimal(4);
                                
                                itemsWithAmounts.Add((costCode, setOf, typeExp, typeName, totalValue));
                            }
                            // All rows are buffered before any insert runs, since the connection
                            // cannot run another command while this reader is still open.
                            reader.Close();
                        }
                    }

                    // Process each item with its own amount
                    foreach (var item in itemsWithAmounts)
                    {
                        // Each group row keeps its own summed amount, which becomes the item
                        // amount unchanged.
                        var costCode = item.code;
                        var setOf = item.cost;
                        var typeExpValue = item.typeExp;
                        var typeName = item.typeName;
                        var itemAmount = item.value;
                        
                        // Set codes D or DN, K or KM and S or ST map to a one-letter travel type
                        // and an item name; any other code leaves the type empty and that row is
                        // skipped without using up an item number.
                        string travelOrderType = string.Empty;
                        string itemName = "Akontacija";
                        if (setOf == "D" || setOf == "DN")
                        {
                            travelOrderType = "D";
                            itemName = "Akontacija - Dnevnice";
                        }
                        else if (setOf == "K" || setOf == "KM")
                        {
                            travelOrderType = "K";
                            itemName = "Akontacija - Kilometrina";
                        }
                        else if (setOf == "S" || setOf == "ST")
                        {
                            travelOrderType = "S";
                            if (!string.IsNullOrEmpty(typeName))
                            {
                                // For other costs the joined type name is added to the item name,
                                // and a fixed suffix is used when the left join found no name.
                                itemName = $"Akontacija - Dodatni stro{"\u0161"}ki {typeName}:";
                            }
                            else
                            {
                                itemName = "Akontacija - Dodatni stro\u0161ki Drugo";
                            }
                        }

                        // Only rows with a mapped travel type produce an item and a link row.
                        if (!string.IsNullOrEmpty(travelOrderType))
                        {
                            using (var itemCommand = connection.CreateCommand())
                            {
                                // Adds dashes after the second and fifth characters of the key, so
                                // ABCDEFGHIJ becomes AB-CDE-FGHIJ; the key must have at least five
                                // characters or Insert throws.
                                var acLinkDoc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                                // Item rows use pay method "12" and account "1650", link back to
                                // the travel order, and carry the cost driver, department and
                                // travel type.
                                itemCommand.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                         VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";

                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNumber));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", itemName));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "1650"));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", itemAmount));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", acLinkDoc));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", costCode));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", travelOrderType));

                                itemCommand.ExecuteNonQuery();

                                // Insert into tHR_LinkTrvlCashRegItem
                                using (var linkCommand = connection.CreateCommand())
                                {
                                    // The link row ties the travel order (acKey with anNo 0) to
                                    // the new cash register key and item number with type "<";
                                    // final payments use ">" and value returns "<V".
                                    linkCommand.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                    
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", System.Data.SqlDbType.Int) { Value = 0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<"));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNumber));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", System.Data.SqlDbType.Float) { Value = 0.0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", System.Data.SqlDbType.Float) { Value = 0.0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                    
                                    linkCommand.ExecuteNonQuery();
                                }

                                // Advanced only after both inserts succeed, so the numbers stay
                                // consecutive over the inserted items.
                                itemNumber++;
                            }
                        }
                    }
                }
                else
                {
                    // Fallback: use temp table values per currency
                    // temp table returns anValue - IzplacanoBI which should be 0 when all is paid
                    var distributionItems = new List<(string acCostDrv, decimal amount)>();
                    // Reads the open amounts for the chosen currency sorted by cost driver
                    // descending, and rows of 0 or less are dropped as already paid.
                    using (var distributionCommand = connection.CreateCommand())
                    {
                        distributionCommand.CommandText = @"select acCostDrv, anAmount from #lHR_TrvlPayedValue where acCurrency = @currency order by acCostDrv desc";
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));

                        using (var distReader = distributionCommand.ExecuteReader())
                        {
                            while (distReader.Read())
                            {
                                var acCostDrv = distReader.IsDBNull(0) ? string.Empty : distReader.GetString(0);
                                var amount = distReader.IsDBNull(1) ? 0m : distReader.GetDecimal(1);
                                
                                // Skip items with amount 0 (already paid)
                                if (amount <= 0) continue;

                                distributionItems.Add((acCostDrv, amount));
                            }
                        }
                    }

                    var fallbackCostCode = string.Empty;

                    // When nothing is open but an amount was requested, one line is added with the
                    // first non-empty cost driver of the order's items by anNo, or an empty cost
                    // driver if there is none.
                    if (distributionItems.Count == 0 && request != null && request.Amount.HasValue && request.Amount.Value > 0)
                    {
                        using (var fallbackCommand = connection.CreateCommand())
                        {
                            fallbackCommand.CommandText = @"select top 1 acCostDrv from tHR_TrvlItem where acKey = @acKey and acCostDrv is not null and acCostDrv <> '' order by anNo";
                            fallbackCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));

                            var result = fallbackCommand.ExecuteScalar();
                            if (result != null && result != DBNull.Value)
                            {
                                fallbackCostCode = result.ToString();
                            }
                        }

                        distributionItems.Add((fallbackCostCode, request.Amount.Value));
                    }

                    // If request.Amount is provided, it replaces the distributed amounts
                    if (distributionItems.Count > 0 && request != null && request.Amount.HasValue && request.Amount.Value > 0)
                    {
                        // A requested amount collapses the lines into one with the first line's
                        // cost driver and the total, which equals the requested amount: open A 30
                        // and B 20 with a request of 45 give one line (B, 45), since B sorts first
                        // descending.
                        var overrideCost = distributionItems.First().acCostDrv;
                        distributionItems = new List<(string acCostDrv, decimal amount)>
                        {
                            (overrideCost, totalAmount)
                        };
                    }

                    // Each line gets an item with the fixed base name and an empty travel type
                    // plus its link row; with no lines at all only the header exists.
                    foreach (var item in distributionItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var amount = item.amount;
                        using (var itemCommand = connection.CreateCommand())
                        {
                            // Same dashed link text as in the distributed branch, again needing at
                            // least five characters.
                            var acLinkDoc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                            itemCommand.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                     VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";

                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNumber));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Akontacija"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "1650"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", amount));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", acLinkDoc));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));

                            itemCommand.ExecuteNonQuery();

                            // Insert into tHR_LinkTrvlCashRegItem
                            using (var linkCommand = connection.CreateCommand())
                            {
                                linkCommand.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", System.Data.SqlDbType.Int) { Value = 0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<"));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNumber));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", System.Data.SqlDbType.Float) { Value = 0.0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", System.Data.SqlDbType.Float) { Value = 0.0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                
                                linkCommand.ExecuteNonQuery();
                            }

                            itemNumber++;
                        }
                    }
                }

                // Flushes whatever the context is tracking; the raw inserts above ran when
                // executed, with no transaction opened here, so an exception partway leaves the
                // rows inserted before it.
                Context.SaveChanges();

                // Key and document number are both the new key; HasNothingToPay is false because a
                // zero amount either threw earlier or was replaced by the requested amount.
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderCashRegisterExpenditureResponse
                {
                    AcKey = newAcKey,
                    DocumentNumber = newAcKey,
                    Date = date,
                    Amount = totalAmount,
                    Currency = currency,
                    HasNothingToPay = false
                };
            }
            finally
            {
                // Closes only a connection this method opened.
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the travel order document type's AcDocTypeCashRegPay, and null when the order,
        /// its document type or a non-blank value is missing.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                return null;
            }

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
            {
                return null;
            }

            var paymentOrderType = documentType.AcDocTypeCashRegPay;
            if (string.IsNullOrWhiteSpace(paymentOrderType))
            {
                return null;
            }

            return paymentOrderType;
        }

        /// <summary>
        /// Same lookup returning AcPayOrdDocType, used to choose the payment order type in
        /// CreatePaymentOrder.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForPaymentOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                return null;
            }

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
            {
                return null;
            }

            var paymentOrderType = documentType.AcPayOrdDocType;
            if (string.IsNullOrWhiteSpace(paymentOrderType))
            {
                return null;
            }

            return paymentOrderType;
        }

        /// <summary>
        /// Same lookup returning AcDocTypeRef, used by CreatePaymentOrderForPaymentOrder.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                return null;
            }

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
            {
                return null;
            }

            var returnType = documentType.AcDocTypeRef;
            if (string.IsNullOrWhiteSpace(returnType))
            {
                return null;
            }

            return returnType;
        }

        /// <summary>
        /// The worker name wins when non-empty; otherwise the subject is used, so an empty worker
        /// with subject X gives X and two nulls give empty text.
        /// </summary>
        private string GetSubjectNameForCashRegister(string acWorker, string fallbackSubjectName)
        {
            if (!string.IsNullOrEmpty(acWorker))
            {
                return acWorker;
            }
            return fallbackSubjectName ?? string.Empty;
        }

        /// <summary>
        /// Creates the final payment cash register document. Unlike the expenditure it never throws
        /// for a missing amount, records a HasNothingToPay flag instead, applies no length checks,
        /// cuts long keys to 13 characters and uses pay method "13", account "2550" and link type
        /// "&gt;".
        /// </summary>
        public LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey, LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderFinalPaymentRequest request, int userId)
        {
            // An unknown travel order throws before the connection is opened.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
            {
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
            }

            var department = travelOrder.AcDept ?? string.Empty;
            var subjectName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
            // A null request type falls back to the AcDocTypeCashRegPay default; an empty request
            // type is kept and rejected below.
            var documentType = request?.DocumentType ?? GetDefaultPaymentOrderDocumentTypeForTravelOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(documentType))
            {
                throw new ArgumentException("Document type is required");
            }

            // Currency and date use the same null fallbacks as the expenditure, but nothing is
            // trimmed or length-checked.
            var currency = request?.Currency ?? travelOrder.AcCurrency ?? "EUR";
            var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // Opened only if closed so the temp tables created below live in one session.
            var connection = Context.Database.GetDbConnection();
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();

            try
            {
                // Ensure required temp tables exist before calling stored procedures.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
                decimal? sitanValue = null;
                // No view row or a database null leaves sitanValue null, passed on as DBNull.
                using (var sitanCommand = connection.CreateCommand())
                {
                    sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var acKeyParam = sitanCommand.CreateParameter();
                    acKeyParam.ParameterName = "@acKey";
                    acKeyParam.Value = travelOrderAcKey;
                    sitanCommand.Parameters.Add(acKeyParam);

                    var sitanResult = sitanCommand.ExecuteScalar();
                    sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
                }

                decimal totalAmount = 0m;
                string overCountries = null;
                // The calculation always runs here with lVracilo "F"; no requested amount is
                // consulted.
                using (var calcCommand = connection.CreateCommand())
                {
                    calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    calcCommand.CommandType = CommandType.StoredProcedure;

                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", travelOrder.AcCurrency ?? string.Empty));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object?)sitanValue ?? DBNull.Value));
                    calcCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", currency));

                    var isovaJePO = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.Output };
                    var isovaJePOResult = new Microsoft.Data.SqlClient.SqlParameter("@lResult", System.Data.SqlDbType.NChar, 1) { Direction = System.Data.ParameterDirection.Output };
                    calcCommand.Parameters.Add(isovaJePO);
                    calcCommand.Parameters.Add(isovaJePOResult);

                    calcCommand.ExecuteNonQuery();

                    if (isovaJePO.Value != DBNull.Value)
                    {
                        totalAmount = Convert.ToDecimal(isovaJePO.Value);
                    }

                    overCountries = isovaJePOResult.Value as string;
                }

                // True when the result is not "T" or the amount is 0 or less, so "T" with 0 gives
                // true; the document is still created with that amount.
                var hasNothingToPay = string.IsNullOrEmpty(overCountries) || overCountries != "T" || totalAmount <= 0;

                // The item temp table is created before the prep procedure, which gets the key,
                // currency, date and three nulls.
                EnsureTempTable("lhr_trvlCashRegItem");
                using (var prepCommand = connection.CreateCommand())
                {
                    prepCommand.CommandText = "pHR_TrvlCashRegItemPrep";
                    prepCommand.CommandType = CommandType.StoredProcedure;

                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                    prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));

                    prepCommand.ExecuteNonQuery();
                }

                // Fills the open amount per currency and cost driver, value minus paid, read by
                // the non-distributed branch.
                EnsureTempTable("lHR_TrvlPayedValue");
                using (var prepValueCommand = connection.CreateCommand())
                {
                    prepValueCommand.CommandText = "INSERT INTO #lHR_TrvlPayedValue select acCurrency, acCostDrv, anValue-IzplacanoBI as anAmount from vHR_TrvlCostDrvPayedValue where acKey = @acKey";
                    prepValueCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    prepValueCommand.ExecuteNonQuery();
                }

                string newAcKey = null;
                // Key selection as in the expenditure: the prefix from the key procedure, the
                // highest existing key advanced by the parse procedure, or a first key when none
                // exists.
                using (var keyCommand = connection.CreateCommand())
                {
                    keyCommand.CommandText = "pPA_SysParamKeyGet";
                    keyCommand.CommandType = CommandType.StoredProcedure;
                    keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", documentType));
                    keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13)
                    {
                        Direction = System.Data.ParameterDirection.Output
                    };
                    keyCommand.Parameters.Add(prefixParam);
                    keyCommand.ExecuteNonQuery();

                    var prefix = prefixParam.Value as string ?? string.Empty;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        // Find the last used key with this prefix and increment
                        using (var findLastKeyCommand = connection.CreateCommand())
                        {
                            // Zero-padded keys of one length sort by text in number order, so the
                            // top row is the highest number.
                            findLastKeyCommand.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                            findLastKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                            var lastKey = findLastKeyCommand.ExecuteScalar() as string;

                            if (!string.IsNullOrEmpty(lastKey))
                            {
                                // Extract the numeric part and increment
                                using (var getNewKeyCommand = connection.CreateCommand())
                                {
                                    // The 13-character output from the parse procedure becomes the
                                    // new key; DBNull leaves it null for the fallback.
                                    getNewKeyCommand.CommandText = "pHE_GetNewKeyParse";
                                    getNewKeyCommand.CommandType = CommandType.StoredProcedure;
                                    getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", lastKey));
                                    getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                    var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13)
                                    {
                                        Direction = System.Data.ParameterDirection.Output
                                    };
                                    getNewKeyCommand.Parameters.Add(newKeyParam);
                                    getNewKeyCommand.ExecuteNonQuery();
                                    newAcKey = newKeyParam.Value as string;
                                }
                            }
                            else
                            {
                                // No existing keys with this prefix, create the first key
                                var numLength = 13 - prefix.Length;
                                // A 5-character prefix gets 8 digits and ends in 00000001.
                                if (numLength > 0)
                                {
                                    var numPart = "1".PadLeft(numLength, '0');
                                    newAcKey = prefix + numPart;
                                }
                                else
                                {
                                    // A prefix of 13 or more characters is cut to its first 13
                                    // characters and used whole as the key instead of throwing.
                                    newAcKey = prefix.Substring(0, 13);
                                }
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(newAcKey))
                {
                    // Used when there was no prefix or the parse procedure returned nothing.
                    newAcKey = GetNewAcKey(documentType, date, "tHE_CashReg");
                }

                // Any key, including the GetNewAcKey result, is cut to 13 characters before the
                // insert.
                if (newAcKey != null && newAcKey.Length > 13)
                {
                    newAcKey = newAcKey.Substring(0, 13);
                }
                using (var insertCommand = connection.CreateCommand())
                {
                    // Sent as yyyyMMdd text, so only the day is stored.
                    var dateStr = date.ToString("yyyyMMdd");
                    // Header row with pay method "13", type "I", the acting user as clerk and the
                    // calculated amount as paid, even when nothing is to be paid.
                    insertCommand.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";

                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", documentType));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", dateStr));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjectName));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "I"));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", totalAmount));
                    insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));

                    insertCommand.ExecuteNonQuery();
                }

                // Numbering starts at 1 and is shared by the item anNo and the link anLnkNo.
                var itemNumber = 1;

                // Distributed == true uses the grouped other-cost sums; false or null uses the
                // open amounts.
                if (request != null && request.Distributed == true)
                {
                    var itemsWithAmounts = new List<(string code, string cost, int? typeExp, string typeName, decimal value)>();
                    using (var distributionCommand = connection.CreateCommand())
                    {
                        // Sums other-cost values for the order and currency per cost driver, set,
                        // type and name, sorted by cost driver descending.
                        distributionCommand.CommandText = @"select P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName, sum(P.anValue) as anValue 
                                                from vHR_TrvlCostDrvOtherCostValue P 
                                                join tHR_Trvl G on P.acKey = G.acKey 
                                                left join vHR_TrvlOtherCostType T on P.anTypeExp = T.anType and G.acDocType = T.acDocType 
                                                where P.acKey = @acKey and P.acCurrency = @currency 
                                                group by P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName 
                                                order by P.acCostDrv desc, P.acSetOf, P.anTypeExp";
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));

                        using (var reader = distributionCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var costCode = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                                var setOf = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                                var typeExp = reader.IsDBNull(2) ? (int?)null : reader.GetInt32(2);
                                var typeName = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                                var totalValue = reader.IsDBNull(4) ? 0m : reader.GetDecimal(4);

                                itemsWithAmounts.Add((costCode, setOf, typeExp, typeName, totalValue));
                            }
                            // Every row is buffered before the inserts, since the connection
                            // cannot run another command while the reader is open.
                            reader.Close();
                        }
                    }

                    // Each grouped row keeps its own amount; the header total is not split across
                    // them.
                    foreach (var item in itemsWithAmounts)
                    {
                        var costCode = item.code;
                        var setOf = item.cost;
                        var typeExpValue = item.typeExp;
                        var typeName = item.typeName;
                        var itemAmount = item.value;

                        // Codes D or DN, K or KM and S or ST give the travel type and name; other
                        // codes leave the type empty and the row is skipped without using a
                        // number.
                        string travelOrderType = string.Empty;
                        string itemName = "Potovanje";
                        if (setOf == "D" || setOf == "DN")
                        {
                            travelOrderType = "D";
                            itemName = "Potovanje - Dnevnice";
                        }
                        else if (setOf == "K" || setOf == "KM")
                        {
                            travelOrderType = "K";
                            itemName = "Potovanje - Kilometrina";
                        }
                        else if (setOf == "S" || setOf == "ST")
                        {
                            travelOrderType = "S";
                            if (!string.IsNullOrEmpty(typeName))
                            {
                                // The joined type name is added for other costs, with a fixed
                                // suffix when the left join found none.
                                itemName = $"Potovanje - Dodatni stro{"\u0161"}ki {typeName}";
                            }
                            else
                            {
                                itemName = "Potovanje - Dodatni stro\u0161ki Drugo";
                            }
                        }

                        if (!string.IsNullOrEmpty(travelOrderType))
                        {
                            using (var itemCommand = connection.CreateCommand())
                            {
                                // Dashes go after the second and fifth characters, as in
                                // AB-CDE-FGHIJ, and the key needs at least five characters.
                                var acLinkDoc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                                // Final payment items use pay method "13" and account "2550",
                                // unlike the "12" and "1650" of the expenditure.
                                itemCommand.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                         VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";

                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNumber));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", itemName));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "2550"));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", itemAmount));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", acLinkDoc));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", costCode));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", travelOrderType));

                                itemCommand.ExecuteNonQuery();

                                using (var linkCommand = connection.CreateCommand())
                                {
                                    // Link type ">" marks these rows, where the expenditure uses
                                    // "<".
                                    linkCommand.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";

                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", System.Data.SqlDbType.Int) { Value = 0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", ">"));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNumber));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", System.Data.SqlDbType.Float) { Value = 0.0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", System.Data.SqlDbType.Float) { Value = 0.0 });
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                    linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));

                                    linkCommand.ExecuteNonQuery();
                                }

                                itemNumber++;
                            }
                        }
                    }
                }
                else
                {
                    // Open amounts for the chosen currency; rows of 0 or less are dropped.
                    var distributionItems = new List<(string acCostDrv, decimal amount)>();
                    using (var distributionCommand = connection.CreateCommand())
                    {
                        distributionCommand.CommandText = @"select acCostDrv, anAmount from #lHR_TrvlPayedValue where acCurrency = @currency order by acCostDrv desc";
                        distributionCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));

                        using (var distReader = distributionCommand.ExecuteReader())
                        {
                            while (distReader.Read())
                            {
                                var acCostDrv = distReader.IsDBNull(0) ? string.Empty : distReader.GetString(0);
                                var amount = distReader.IsDBNull(1) ? decimal.Zero : distReader.GetDecimal(1);

                                if (amount <= decimal.Zero)
                                    continue;

                                distributionItems.Add((acCostDrv, amount));
                            }
                        }
                    }

                    // When nothing is to be paid and no amount is open, one zero line with an
                    // empty cost driver is added so the document still has an item; when an amount
                    // is due but no row is open, only the header is written.
                    if (hasNothingToPay && distributionItems.Count == 0)
                    {
                        distributionItems.Add((string.Empty, decimal.Zero));
                    }

                    // Each line gets an item with the fixed base name and an empty travel type,
                    // plus a ">" link row with the same number.
                    foreach (var item in distributionItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var amount = item.amount;
                        using (var itemCommand = connection.CreateCommand())
                        {
                            // Same dashed link text as above.
                            var acLinkDoc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                            itemCommand.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                     VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";

                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNumber));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Potovanje"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "2550"));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", amount));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", acLinkDoc));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                            itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));

                            itemCommand.ExecuteNonQuery();

                            using (var linkCommand = connection.CreateCommand())
                            {
                                linkCommand.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";

                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", System.Data.SqlDbType.Int) { Value = 0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", ">"));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNumber));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", System.Data.SqlDbType.Float) { Value = 0.0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", System.Data.SqlDbType.Float) { Value = 0.0 });
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));

                                linkCommand.ExecuteNonQuery();
                            }

                            itemNumber++;
                        }
                    }
                }

                // Flushes tracked changes; the raw inserts already ran, without a transaction
                // opened here.
                Context.SaveChanges();

                // Amount is the calculated total as returned by the procedure, and HasNothingToPay
                // reports the flag computed after the calculation.
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderCashRegisterExpenditureResponse
                {
                    AcKey = newAcKey,
                    DocumentNumber = newAcKey,
                    Date = date,
                    Amount = totalAmount,
                    Currency = currency,
                    HasNothingToPay = hasNothingToPay
                };
            }
            finally
            {
                // Closes only what this method opened.
                if (wasClosed && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

    /// <summary>
    /// Lists domestic pay orders linked to a travel order; rows are read before the projection and
    /// only a null document type is replaced, with empty text.
    /// </summary>
    public IEnumerable<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey)
    {
        var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetDomesticPayOrdersForTravelOrder");
        
        return SpCall.WithContext(Context)
            .WithSql(sql)
            .WithParameter("acKey", travelOrderAcKey)
            .ExecuteScript<LanreVex.WebApiDomain.Models.DomesticPayOrderResult>()
            .ToList()
            .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderDomesticPayOrder
            {
                AcKey = r.acKey,
                AcKeyView = r.acKeyView,
                AdDate = r.adDate,
                AdDateDue = r.adDateDue,
                AdDateOfAppr = r.adDateOfAppr,
                AcPayPurpose2 = r.acPayPurpose2,
                AnAmount = r.anAmount,
                AcStatus = r.acStatus,
                AcCurrency = r.acCurrency,
                AcDocType = r.acDocType ?? string.Empty
            });
    }

    /// <summary>
    /// Same mapping for the VI pay orders script.
    /// </summary>
    public IEnumerable<LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey)
    {
        var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetPaymentOrdersForTravelOrderVI");
        
        return SpCall.WithContext(Context)
            .WithSql(sql)
            .WithParameter("acKey", travelOrderAcKey)
            .ExecuteScript<LanreVex.WebApiDomain.Models.DomesticPayOrderResult>()
            .ToList()
            .Select(r => new LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrderDomesticPayOrder
            {
                AcKey = r.acKey,
                AcKeyView = r.acKeyView,
                AdDate = r.adDate,
                AdDateDue = r.adDateDue,
                AdDateOfAppr = r.adDateOfAppr,
                AcPayPurpose2 = r.acPayPurpose2,
                AnAmount = r.anAmount,
                AcStatus = r.acStatus,
                AcCurrency = r.acCurrency,
                AcDocType = r.acDocType ?? string.Empty
            });
    }

    /// <summary>
    /// Creates a payment order for a travel order. It stops early when one with status G or R
    /// exists, otherwise stores the reference and bank fields on the travel order, calculates the
    /// amount and lets a procedure create the order, reporting its key and final amount.
    /// </summary>
    public LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderRequest request, int userId)
    {
        var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
        if (travelOrder == null)
        {
            throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
        }

        // The type is the travel order document type's AcPayOrdDocType; a missing type throws
        // before the connection is opened.
        var paymentOrderType = GetDefaultPaymentOrderDocumentTypeForPaymentOrder(travelOrderAcKey);
        if (string.IsNullOrEmpty(paymentOrderType))
        {
            throw new ArgumentException($"Payment order document type could not be determined");
        }

        // Opened only if closed, so the temp table created later stays in this session.
        var connection = Context.Database.GetDbConnection();
        var wasClosed = connection.State == ConnectionState.Closed;
        if (wasClosed)
            connection.Open();

        try
        {
            // Check if payment order already exists with valid status
            bool existingPaymentOrder = false;
            // pPA_IfExists receives the SQL text as a parameter and sets a bit output; the key is
            // placed in an N'...' literal with its quotes doubled.
            using (var checkCommand = connection.CreateCommand())
            {
                checkCommand.CommandText = "pPA_IfExists";
                checkCommand.CommandType = CommandType.StoredProcedure;
                var checkSql = "select 1 from tHE_PayOrder where acLnkKey = N'" + travelOrderAcKey.Replace("'", "''") + "' AND acStatus in ('G', 'R')";
                checkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSQL", checkSql));
                var bRetBit = new Microsoft.Data.SqlClient.SqlParameter("@p_bRetBit", System.Data.SqlDbType.Bit) { Direction = System.Data.ParameterDirection.Output };
                var nError = new Microsoft.Data.SqlClient.SqlParameter("@p_nError", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.Output };
                checkCommand.Parameters.Add(bRetBit);
                checkCommand.Parameters.Add(nError);
                checkCommand.ExecuteNonQuery();

                // A DBNull bit leaves the flag false, and the error output is not read.
                if (bRetBit.Value != DBNull.Value)
                {
                    existingPaymentOrder = Convert.ToBoolean(bRetBit.Value);
                }
            }

            // An existing G or R payment order returns success with an empty key and zero amount,
            // before anything is written.
            if (existingPaymentOrder)
            {
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse
                {
                    PaymentOrderAcKey = string.Empty,
                    AmountToPay = 0,
                    Success = true,
                    Message = "Payment order already exists with status 'G' or 'R'",
                    HasExistingPaymentOrder = true
                };
            }

            // Combine reference code and additional text for acRefNo2
            var referenceText = string.Empty;
            // The reference is the code alone or code-dash-text, so code SI00 with text 123 gives
            // SI00-123; text without a code gives empty. request must not be null, since it is
            // read here without a null check.
            if (!string.IsNullOrEmpty(request.ReferenceCode))
            {
                referenceText = request.ReferenceCode;
                if (!string.IsNullOrEmpty(request.ReferenceAdditionalText))
                {
                    referenceText = referenceText + "-" + request.ReferenceAdditionalText;
                }
            }

            // Writes the reference and bank fields to the travel order; null request values are
            // stored as NULL, while acRefNo2 gets empty text when there is no code. This update
            // runs before the calculation, so a failure below leaves it in place.
            using (var updateCommand = connection.CreateCommand())
            {
                updateCommand.CommandText = @"UPDATE tHR_Trvl 
                                           SET adTimeChg = GETDATE(), 
                                               acUpnRfcode = @acUpnRfcode,
                                               acCode2 = @acCode2,
                                               acRefNo2 = @acRefNo2, 
                                               anBnkAcctNo = @anBnkAcctNo,
                                               anBnkAcctNoComp = @anBnkAcctNoComp,
                                               anUserChg = @anUserChg 
                                           WHERE acKey = @acKey";

                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acUpnRfcode", (object?)request.PaymentReferenceCode ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCode2", (object?)request.ReferenceCode ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acRefNo2", (object?)referenceText ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNo", (object?)request.CreditorBankAccountNo ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNoComp", (object?)request.DebitorBankAccountNo ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));

                updateCommand.ExecuteNonQuery();
            }

            // Ensure required temp tables exist before calling stored procedures.
            EnsureTempTable("lHR_TrvlCostDrvPayed");

            // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
            decimal? sitanValue = null;
            // No view row or a database null leaves sitanValue null, sent as DBNull.
            using (var sitanCommand = connection.CreateCommand())
            {
                sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                var acKeyParam = sitanCommand.CreateParameter();
                acKeyParam.ParameterName = "@acKey";
                acKeyParam.Value = travelOrderAcKey;
                sitanCommand.Parameters.Add(acKeyParam);

                var sitanResult = sitanCommand.ExecuteScalar();
                sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
            }

            // Calculate amount to pay using pHR_NarediTabeloPotNalValutaBI stored procedure
            decimal totalAmount = 0;
            // Calculation inputs as elsewhere with lVracilo "F"; the calculation currency is the
            // order's own currency or "EUR", not a requested currency.
            using (var calcCommand = connection.CreateCommand())
            {
                calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                calcCommand.CommandType = CommandType.StoredProcedure;
                
                var calcKeyParam = calcCommand.CreateParameter();
                calcKeyParam.ParameterName = "@pKljuc";
                calcKeyParam.Value = travelOrderAcKey;
                calcCommand.Parameters.Add(calcKeyParam);
                
                var calcDovoli0Param = calcCommand.CreateParameter();
                calcDovoli0Param.ParameterName = "@lDovoli0";
                calcDovoli0Param.Value = "T";
                calcCommand.Parameters.Add(calcDovoli0Param);
                
                var calcValutaParam = calcCommand.CreateParameter();
                calcValutaParam.ParameterName = "@cValuta";
                calcValutaParam.Value = string.Empty;
                calcCommand.Parameters.Add(calcValutaParam);
                
                var calcObr1450Param = calcCommand.CreateParameter();
                calcObr1450Param.ParameterName = "@lObr1450";
                calcObr1450Param.Value = "F";
                calcCommand.Parameters.Add(calcObr1450Param);
                
                var calcVracilo = calcCommand.CreateParameter();
                calcVracilo.ParameterName = "@lVracilo";
                calcVracilo.Value = "F";
                calcCommand.Parameters.Add(calcVracilo);
                
                var calcFValuta = calcCommand.CreateParameter();
                calcFValuta.ParameterName = "@fValutaPN";
                calcFValuta.Value = travelOrder.AcCurrency ?? string.Empty;
                calcCommand.Parameters.Add(calcFValuta);
                
                var calcSitanValueParam = calcCommand.CreateParameter();
                calcSitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                calcSitanValueParam.Value = (object?)sitanValue ?? DBNull.Value; // SITAN_value from vHR_TrvlValueFormPrimCurrency
                calcCommand.Parameters.Add(calcSitanValueParam);
                
                var calcCalcValutaParam = calcCommand.CreateParameter();
                calcCalcValutaParam.ParameterName = "@cCalcValuta";
                calcCalcValutaParam.Value = travelOrder.AcCurrency ?? "EUR";
                calcCommand.Parameters.Add(calcCalcValutaParam);
                
                var calcNapacIzplacaj = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.Output };
                var calcJePOZuzuj = new Microsoft.Data.SqlClient.SqlParameter("@lResult", System.Data.SqlDbType.NChar, 1) { Direction = System.Data.ParameterDirection.Output };
                calcCommand.Parameters.Add(calcNapacIzplacaj);
                calcCommand.Parameters.Add(calcJePOZuzuj);
                
                calcCommand.ExecuteNonQuery();
                
                // A DBNull amount leaves the total at 0.
                if (calcNapacIzplacaj.Value != DBNull.Value)
                {
                    totalAmount = Convert.ToDecimal(calcNapacIzplacaj.Value);
                }
                
                var jePOZuzuj = calcJePOZuzuj.Value as string;
                // && binds before ||, so this throws on an empty result, on a non-"T" result with
                // a nonzero amount, or on a negative amount: "F" with 0 passes, "T" with 0 passes
                // and "F" with 50 throws.
                if (string.IsNullOrEmpty(jePOZuzuj) || jePOZuzuj != "T" && totalAmount != 0 || totalAmount < 0)
                {
                    throw new InvalidOperationException("Cannot create payment order: no amount to pay or calculation failed");
                }
            }

            // Create payment order using pHR_PotNalFillDataGKVirman stored procedure
            var paymentOrderAcKey = string.Empty;
            // Creates the payment order through a procedure with link type "VA"; the amount goes
            // in and out as a double, and the new key comes back through a 13-character parameter
            // that starts empty.
            using (var fillCommand = connection.CreateCommand())
            {
                fillCommand.CommandText = "pHR_PotNalFillDataGKVirman";
                fillCommand.CommandType = CommandType.StoredProcedure;
                
                var fillKeyParam = fillCommand.CreateParameter();
                fillKeyParam.ParameterName = "@p_acKey";
                fillKeyParam.Value = travelOrderAcKey;
                fillCommand.Parameters.Add(fillKeyParam);
                
                var fillDocTypeParam = fillCommand.CreateParameter();
                fillDocTypeParam.ParameterName = "@p_acPayOrdDocType";
                fillDocTypeParam.Value = paymentOrderType;
                fillCommand.Parameters.Add(fillDocTypeParam);
                
                var fillDatumValParam = fillCommand.CreateParameter();
                fillDatumValParam.ParameterName = "@p_dDatumVal";
                fillDatumValParam.Value = DBNull.Value;
                fillCommand.Parameters.Add(fillDatumValParam);
                
                var fillLinkTypeParam = fillCommand.CreateParameter();
                fillLinkTypeParam.ParameterName = "@p_cLinkType";
                fillLinkTypeParam.Value = "VA";
                fillCommand.Parameters.Add(fillLinkTypeParam);
                
                var fillNZaPlacilo = new Microsoft.Data.SqlClient.SqlParameter("@p_nZaPlacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.InputOutput, Value = (double)totalAmount };
                fillCommand.Parameters.Add(fillNZaPlacilo);
                
                var fillKeyOut = new Microsoft.Data.SqlClient.SqlParameter("@p_acKeyPayOrder", System.Data.SqlDbType.NVarChar, 13) { Direction = System.Data.ParameterDirection.InputOutput, Value = string.Empty };
                fillCommand.Parameters.Add(fillKeyOut);
                
                fillCommand.ExecuteNonQuery();
                
                // The procedure's returned amount replaces the calculated one unless it is DBNull.
                if (fillNZaPlacilo.Value != DBNull.Value)
                {
                    totalAmount = Convert.ToDecimal(fillNZaPlacilo.Value);
                }
                
                // A DBNull key leaves the key empty, which is reported as failure below.
                if (fillKeyOut.Value != DBNull.Value)
                {
                    paymentOrderAcKey = fillKeyOut.Value.ToString();
                }
            }

            // Success means the procedure returned a non-empty key; HasExistingPaymentOrder is
            // always false here because the true case returned earlier.
            return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse
            {
                PaymentOrderAcKey = paymentOrderAcKey,
                AmountToPay = totalAmount,
                Success = !string.IsNullOrEmpty(paymentOrderAcKey),
                Message = !string.IsNullOrEmpty(paymentOrderAcKey) ? "Payment order created successfully" : "Failed to create payment order",
                HasExistingPaymentOrder = existingPaymentOrder
            };
        }
        finally
        {
            // Closes only a connection this method opened.
            if (wasClosed && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }
    }

    /// <summary>
    /// Same flow as CreatePaymentOrder, except that the document type comes from AcDocTypeRef and
    /// the procedure receives link type "VI".
    /// </summary>
    public LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse CreatePaymentOrderForPaymentOrder(string travelOrderAcKey, LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderRequest request, int userId)
    {
        var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
        if (travelOrder == null)
        {
            throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
        }

        // Resolves AcDocTypeRef; a missing value throws before the connection is opened.
        var paymentOrderType = this.GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed(travelOrderAcKey);
        if (string.IsNullOrEmpty(paymentOrderType))
        {
            throw new ArgumentException($"Payment order document type could not be determined");
        }

        var connection = Context.Database.GetDbConnection();
        var wasClosed = connection.State == ConnectionState.Closed;
        if (wasClosed)
            connection.Open();

        try
        {
            // Check if payment order already exists with valid status
            bool existingPaymentOrder = false;
            // Same existence check on G or R payment orders linked to this key, with the key's
            // quotes doubled inside the SQL literal.
            using (var checkCommand = connection.CreateCommand())
            {
                checkCommand.CommandText = "pPA_IfExists";
                checkCommand.CommandType = CommandType.StoredProcedure;
                var checkSql = "select 1 from tHE_PayOrder where acLnkKey = N'" + travelOrderAcKey.Replace("'", "''") + "' AND acStatus in ('G', 'R')";
                checkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSQL", checkSql));
                var bRetBit = new Microsoft.Data.SqlClient.SqlParameter("@p_bRetBit", System.Data.SqlDbType.Bit) { Direction = System.Data.ParameterDirection.Output };
                var nError = new Microsoft.Data.SqlClient.SqlParameter("@p_nError", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.Output };
                checkCommand.Parameters.Add(bRetBit);
                checkCommand.Parameters.Add(nError);
                checkCommand.ExecuteNonQuery();

                if (bRetBit.Value != DBNull.Value)
                {
                    existingPaymentOrder = Convert.ToBoolean(bRetBit.Value);
                }
            }

            // An existing order returns early with success, an empty key and no writes.
            if (existingPaymentOrder)
            {
                return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse
                {
                    PaymentOrderAcKey = string.Empty,
                    AmountToPay = 0,
                    Success = true,
                    Message = "Payment order already exists with status 'G' or 'R'",
                    HasExistingPaymentOrder = true
                };
            }

            // Combine reference code and additional text for acRefNo2
            var referenceText = string.Empty;
            // Code alone or code-dash-text; the request is read without a null check.
            if (!string.IsNullOrEmpty(request.ReferenceCode))
            {
                referenceText = request.ReferenceCode;
                if (!string.IsNullOrEmpty(request.ReferenceAdditionalText))
                {
                    referenceText = referenceText + "-" + request.ReferenceAdditionalText;
                }
            }

            // Reference and bank fields are written before the calculation, so a calculation
            // failure leaves them updated.
            using (var updateCommand = connection.CreateCommand())
            {
                updateCommand.CommandText = @"UPDATE tHR_Trvl 
                                           SET adTimeChg = GETDATE(), 
                                               acUpnRfcode = @acUpnRfcode,
                                               acCode2 = @acCode2,
                                               acRefNo2 = @acRefNo2, 
                                               anBnkAcctNo = @anBnkAcctNo,
                                               anBnkAcctNoComp = @anBnkAcctNoComp,
                                               anUserChg = @anUserChg 
                                           WHERE acKey = @acKey";

                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acUpnRfcode", (object?)request.PaymentReferenceCode ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCode2", (object?)request.ReferenceCode ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acRefNo2", (object?)referenceText ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNo", (object?)request.CreditorBankAccountNo ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNoComp", (object?)request.DebitorBankAccountNo ?? DBNull.Value));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                updateCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));

                updateCommand.ExecuteNonQuery();
            }

            // Ensure required temp tables exist before calling stored procedures.
            EnsureTempTable("lHR_TrvlCostDrvPayed");

            // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
            decimal? sitanValue = null;
            using (var sitanCommand = connection.CreateCommand())
            {
                sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                var acKeyParam = sitanCommand.CreateParameter();
                acKeyParam.ParameterName = "@acKey";
                acKeyParam.Value = travelOrderAcKey;
                sitanCommand.Parameters.Add(acKeyParam);

                var sitanResult = sitanCommand.ExecuteScalar();
                sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
            }

            // Calculate amount to pay using pHR_NarediTabeloPotNalValutaBI stored procedure
            decimal totalAmount = 0;
            // Calculates in the order currency or "EUR" with lVracilo "F".
            using (var calcCommand = connection.CreateCommand())
            {
                calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                calcCommand.CommandType = CommandType.StoredProcedure;
                
                var calcKeyParam = calcCommand.CreateParameter();
                calcKeyParam.ParameterName = "@pKljuc";
                calcKeyParam.Value = travelOrderAcKey;
                calcCommand.Parameters.Add(calcKeyParam);
                
                var calcDovoli0Param = calcCommand.CreateParameter();
                calcDovoli0Param.ParameterName = "@lDovoli0";
                calcDovoli0Param.Value = "T";
                calcCommand.Parameters.Add(calcDovoli0Param);
                
                var calcValutaParam = calcCommand.CreateParameter();
                calcValutaParam.ParameterName = "@cValuta";
                calcValutaParam.Value = string.Empty;
                calcCommand.Parameters.Add(calcValutaParam);
                
                var calcObr1450Param = calcCommand.CreateParameter();
                calcObr1450Param.ParameterName = "@lObr1450";
                calcObr1450Param.Value = "F";
                calcCommand.Parameters.Add(calcObr1450Param);
                
                var calcVracilo = calcCommand.CreateParameter();
                calcVracilo.ParameterName = "@lVracilo";
                calcVracilo.Value = "F";
                calcCommand.Parameters.Add(calcVracilo);
                
                var calcFValuta = calcCommand.CreateParameter();
                calcFValuta.ParameterName = "@fValutaPN";
                calcFValuta.Value = travelOrder.AcCurrency ?? string.Empty;
                calcCommand.Parameters.Add(calcFValuta);
                
                var calcSitanValueParam = calcCommand.CreateParameter();
                calcSitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                calcSitanValueParam.Value = (object?)sitanValue ?? DBNull.Value; // SITAN_value from vHR_TrvlValueFormPrimCurrency
                calcCommand.Parameters.Add(calcSitanValueParam);
                
                var calcCalcValutaParam = calcCommand.CreateParameter();
                calcCalcValutaParam.ParameterName = "@cCalcValuta";
                calcCalcValutaParam.Value = travelOrder.AcCurrency ?? "EUR";
                calcCommand.Parameters.Add(calcCalcValutaParam);
                
                var calcNapacIzplacaj = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.Output };
                var calcJePOZuzuj = new Microsoft.Data.SqlClient.SqlParameter("@lResult", System.Data.SqlDbType.NChar, 1) { Direction = System.Data.ParameterDirection.Output };
                calcCommand.Parameters.Add(calcNapacIzplacaj);
                calcCommand.Parameters.Add(calcJePOZuzuj);
                
                calcCommand.ExecuteNonQuery();
                
                if (calcNapacIzplacaj.Value != DBNull.Value)
                {
                    totalAmount = Convert.ToDecimal(calcNapacIzplacaj.Value);
                }
                
                var jePOZuzuj = calcJePOZuzuj.Value as string;
                // Throws on an empty result, a non-"T" result with a nonzero amount, or a negative
                // amount; "F" with 0 still continues.
                if (string.IsNullOrEmpty(jePOZuzuj) || jePOZuzuj != "T" && totalAmount != 0 || totalAmount < 0)
                {
                    throw new InvalidOperationException("Cannot create payment order: no amount to pay or calculation failed");
                }
            }

            // Create payment order using pHR_PotNalFillDataGKVirman stored procedure
            var paymentOrderAcKey = string.Empty;
            // The procedure call differs from CreatePaymentOrder only in link type "VI"; amount
            // and key come back through InputOutput parameters.
            using (var fillCommand = connection.CreateCommand())
            {
                fillCommand.CommandText = "pHR_PotNalFillDataGKVirman";
                fillCommand.CommandType = CommandType.StoredProcedure;
                
                var fillKeyParam = fillCommand.CreateParameter();
                fillKeyParam.ParameterName = "@p_acKey";
                fillKeyParam.Value = travelOrderAcKey;
                fillCommand.Parameters.Add(fillKeyParam);
                
                var fillDocTypeParam = fillCommand.CreateParameter();
                fillDocTypeParam.ParameterName = "@p_acPayOrdDocType";
                fillDocTypeParam.Value = paymentOrderType;
                fillCommand.Parameters.Add(fillDocTypeParam);
                
                var fillDatumValParam = fillCommand.CreateParameter();
                fillDatumValParam.ParameterName = "@p_dDatumVal";
                fillDatumValParam.Value = DBNull.Value;
                fillCommand.Parameters.Add(fillDatumValParam);
                
                var fillLinkTypeParam = fillCommand.CreateParameter();
                fillLinkTypeParam.ParameterName = "@p_cLinkType";
                fillLinkTypeParam.Value = "VI";
                fillCommand.Parameters.Add(fillLinkTypeParam);
                
                var fillNZaPlacilo = new Microsoft.Data.SqlClient.SqlParameter("@p_nZaPlacilo", System.Data.SqlDbType.Float) { Direction = System.Data.ParameterDirection.InputOutput, Value = (double)totalAmount };
                fillCommand.Parameters.Add(fillNZaPlacilo);
                
                var fillKeyOut = new Microsoft.Data.SqlClient.SqlParameter("@p_acKeyPayOrder", System.Data.SqlDbType.NVarChar, 13) { Direction = System.Data.ParameterDirection.InputOutput, Value = string.Empty };
                fillCommand.Parameters.Add(fillKeyOut);
                
                fillCommand.ExecuteNonQuery();
                
                // A returned amount replaces the calculated one unless it is DBNull.
                if (fillNZaPlacilo.Value != DBNull.Value)
                {
                    totalAmount = Convert.ToDecimal(fillNZaPlacilo.Value);
                }
                
                if (fillKeyOut.Value != DBNull.Value)
                {
                    paymentOrderAcKey = fillKeyOut.Value.ToString();
                }
            }

            // Success requires a non-empty key from the procedure.
            return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreatePaymentOrderResponse
            {
                PaymentOrderAcKey = paymentOrderAcKey,
                AmountToPay = totalAmount,
                Success = !string.IsNullOrEmpty(paymentOrderAcKey),
                Message = !string.IsNullOrEmpty(paymentOrderAcKey) ? "Payment order created successfully" : "Failed to create payment order",
                HasExistingPaymentOrder = existingPaymentOrder
            };
        }
        finally
        {
            // Closes only what this method opened.
            if (wasClosed && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }
    }

    /// <summary>
    /// Creates a value return cash register document with one item and one link row; the amount
    /// comes from the request or from the calculation with lVracilo "T", and the item account comes
    /// from the document type's return account when one is set.
    /// </summary>
    public LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(string travelOrderAcKey, LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderValueReturnRequest request, int userId)
    {
        // An unknown travel order throws before the connection is opened.
        var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
        if (travelOrder == null)
        {
            throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");
        }

        var department = travelOrder.AcDept ?? string.Empty;
        var subjectName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
        // A null request type falls back to the return type default, which loads the travel order
        // a second time; an empty request type is kept and rejected below.
        var documentType = request?.DocumentType ?? GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrderAcKey);
        if (string.IsNullOrEmpty(documentType))
        {
            throw new ArgumentException("Document type is required");
        }

        // Currency and date use the usual null fallbacks and are neither trimmed nor
        // length-checked.
        var currency = request?.Currency ?? travelOrder.AcCurrency ?? "EUR";
        var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

        // Opened only if closed so the temp tables stay in one session.
        var connection = Context.Database.GetDbConnection();
        var wasClosed = connection.State == ConnectionState.Closed;
        if (wasClosed)
            connection.Open();

        try
        {
            // Ensure required temp tables exist before calling stored procedures.
            EnsureTempTable("lHR_TrvlCostDrvPayed");

            // Read SITAN_value from vHR_TrvlValueFormPrimCurrency
            decimal? sitanValue = null;
            // No view row or a database null leaves sitanValue null, sent as DBNull.
            using (var sitanCommand = connection.CreateCommand())
            {
                sitanCommand.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                var acKeyParam = sitanCommand.CreateParameter();
                acKeyParam.ParameterName = "@acKey";
                acKeyParam.Value = travelOrderAcKey;
                sitanCommand.Parameters.Add(acKeyParam);

                var sitanResult = sitanCommand.ExecuteScalar();
                sitanValue = sitanResult == null || sitanResult == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanResult);
            }

            decimal totalAmount = 0m;
            string overCountries = null;
            // A positive requested amount skips the calculation and counts as a "T" result.
            if (request != null && request.Amount.HasValue && request.Amount.Value > 0)
            {
                totalAmount = request.Amount.Value;
                overCountries = "T";
            }
            else
            {
                // The calculation runs in the chosen currency with lVracilo "T", as in
                // GetTravelOrderValueReturnDefaultData.
                using (var calcCommand = connection.CreateCommand())
                {
                    calcCommand.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    calcCommand.CommandType = CommandType.StoredProcedure;

                    var keyParam = calcCommand.CreateParameter();
                    keyParam.ParameterName = "@pKljuc";
                    keyParam.Value = travelOrderAcKey;
                    calcCommand.Parameters.Add(keyParam);

                    var dovoli0Param = calcCommand.CreateParameter();
                    dovoli0Param.ParameterName = "@lDovoli0";
                    dovoli0Param.Value = "T";
                    calcCommand.Parameters.Add(dovoli0Param);

                    var valutaParam = calcCommand.CreateParameter();
                    valutaParam.ParameterName = "@cValuta";
                    valutaParam.Value = string.Empty;
                    calcCommand.Parameters.Add(valutaParam);

                    var obr1450Param = calcCommand.CreateParameter();
                    obr1450Param.ParameterName = "@lObr1450";
                    obr1450Param.Value = "F";
                    calcCommand.Parameters.Add(obr1450Param);

                    var vracilo = calcCommand.CreateParameter();
                    vracilo.ParameterName = "@lVracilo";
                    vracilo.Value = "T";
                    calcCommand.Parameters.Add(vracilo);

                    var fValutaPN = calcCommand.CreateParameter();
                    fValutaPN.ParameterName = "@fValutaPN";
                    fValutaPN.Value = travelOrder.AcCurrency ?? string.Empty;
                    calcCommand.Parameters.Add(fValutaPN);

                    var sitanValueParam = calcCommand.CreateParameter();
                    sitanValueParam.ParameterName = "@tbPotNalVrednostSitanValue";
                    sitanValueParam.Value = (object?)sitanValue ?? DBNull.Value;
                    calcCommand.Parameters.Add(sitanValueParam);

                    var calcValutaParam = calcCommand.CreateParameter();
                    calcValutaParam.ParameterName = "@cCalcValuta";
                    calcValutaParam.Value = currency;
                    calcCommand.Parameters.Add(calcValutaParam);

                    var napacanoParam = calcCommand.CreateParameter();
                    napacanoParam.ParameterName = "@nZaIzplacilo";
                    napacanoParam.DbType = System.Data.DbType.Double;
                    napacanoParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(napacanoParam);

                    var lResultParam = calcCommand.CreateParameter();
                    lResultParam.ParameterName = "@lResult";
                    lResultParam.DbType = System.Data.DbType.String;
                    lResultParam.Size = 1;
                    lResultParam.Direction = ParameterDirection.Output;
                    calcCommand.Parameters.Add(lResultParam);

                    calcCommand.ExecuteNonQuery();

                    if (napacanoParam.Value != DBNull.Value)
                    {
                        totalAmount = Convert.ToDecimal(napacanoParam.Value);
                    }

                    overCountries = lResultParam.Value as string;
                }

                // A non-"T" result or an amount of 0 or less throws before any row is inserted.
                if (string.IsNullOrEmpty(overCountries) || overCountries != "T" || totalAmount <= 0)
                {
                    throw new InvalidOperationException("Cannot create value return: no amount to return");
                }
            }

            // The item temp table and prep procedure run as in the other create methods; no
            // open-amount table is filled here, because the single item takes the whole total.
            EnsureTempTable("lhr_trvlCashRegItem");
            using (var prepCommand = connection.CreateCommand())
            {
                prepCommand.CommandText = "pHR_TrvlCashRegItemPrep";
                prepCommand.CommandType = CommandType.StoredProcedure;

                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                prepCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                prepCommand.ExecuteNonQuery();
            }

            // Same prefix, highest key and parse sequence as the expenditure.
            string newAcKey = null;
            using (var keyCommand = connection.CreateCommand())
            {
                keyCommand.CommandText = "pPA_SysParamKeyGet";
                keyCommand.CommandType = CommandType.StoredProcedure;
                keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", documentType));
                keyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13)
                {
                    Direction = System.Data.ParameterDirection.Output
                };
                keyCommand.Parameters.Add(prefixParam);
                keyCommand.ExecuteNonQuery();

                var prefix = prefixParam.Value as string ?? string.Empty;

                if (!string.IsNullOrEmpty(prefix))
                {
                    using (var findLastKeyCommand = connection.CreateCommand())
                    {
                        findLastKeyCommand.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                        findLastKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                        var lastKey = findLastKeyCommand.ExecuteScalar() as string;

                        if (!string.IsNullOrEmpty(lastKey))
                        {
                            using (var getNewKeyCommand = connection.CreateCommand())
                            {
                                getNewKeyCommand.CommandText = "pHE_GetNewKeyParse";
                                getNewKeyCommand.CommandType = CommandType.StoredProcedure;
                                getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", lastKey));
                                getNewKeyCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13)
                                {
                                    Direction = System.Data.ParameterDirection.Output
                                };
                                getNewKeyCommand.Parameters.Add(newKeyParam);
                                getNewKeyCommand.ExecuteNonQuery();
                                newAcKey = newKeyParam.Value as string;
                            }
                        }
                        else
                        {
                            var numLength = 13 - prefix.Length;
                            // A prefix of 13 or more characters throws here, before anything is
                            // inserted.
                            if (numLength <= 0)
                            {
                                throw new InvalidOperationException(
                                    $"Cash register key prefix too long ({prefix.Length} > 12). Prefix: '{prefix}'");
                            }

                            // A 5-character prefix gets 8 digits and ends in 00000001.
                            newAcKey = prefix + "1".PadLeft(numLength, '0');
                        }
                    }
                }
            }

            // Used when there was no prefix or the parse procedure returned nothing.
            if (string.IsNullOrEmpty(newAcKey))
            {
                newAcKey = GetNewAcKey(documentType, date, "tHE_CashReg");
            }

            // Longer keys are cut to 13 characters before the insert.
            if (newAcKey != null && newAcKey.Length > 13)
            {
                newAcKey = newAcKey.Substring(0, 13);
            }

            // Account defaults to "2550" and is replaced by the document type's acCashRegRetAcctCR
            // when that is non-blank, trimmed of spaces.
            var acAcct = "2550";
            using (var docTypeCommand = connection.CreateCommand())
            {
                docTypeCommand.CommandText = "SELECT acCashRegRetAcctCR FROM tPA_SetDocType WHERE acDocType = @acDocType";
                docTypeCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", documentType));
                var result = docTypeCommand.ExecuteScalar();
                if (result != null && result != DBNull.Value && !string.IsNullOrWhiteSpace(result.ToString()))
                {
                    acAcct = result.ToString().Trim();
                }
            }

            using (var insertCommand = connection.CreateCommand())
            {
                // Sent as yyyyMMdd text, so only the day is stored.
                var dateStr = date.ToString("yyyyMMdd");
                // Header with pay method "1" and type "P", the acting user as clerk and the total
                // as paid.
                insertCommand.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";

                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", documentType));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", dateStr));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjectName));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "1"));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "P"));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", totalAmount));
                insertCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));

                insertCommand.ExecuteNonQuery();
            }

            // One item numbered 1 carries the whole total with the fixed return name, the chosen
            // account and an empty cost driver and travel type.
            using (var itemCommand = connection.CreateCommand())
            {
                // Dashes after the second and fifth characters; the key needs at least five
                // characters.
                var acLinkDoc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                itemCommand.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";

                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", 1));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Vra\u010dilo"));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "1"));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", acAcct));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", totalAmount));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", acLinkDoc));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", string.Empty));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", department));
                itemCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));

                itemCommand.ExecuteNonQuery();
            }

            // The link row uses type "<V" and item number 1 to tie the travel order to the new
            // document.
            using (var linkCommand = connection.CreateCommand())
            {
                linkCommand.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                               VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";

                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", System.Data.SqlDbType.Int) { Value = 0 });
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<V"));
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", 1));
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", System.Data.SqlDbType.Float) { Value = 0.0 });
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", System.Data.SqlDbType.Float) { Value = 0.0 });
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                linkCommand.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));

                linkCommand.ExecuteNonQuery();
            }

            // Flushes tracked changes; the three raw inserts already ran, with no transaction
            // opened here.
            Context.SaveChanges();

            // Returns the new key as both key and document number, with HasExistingValueReturn
            // always false.
            return new LanreVex.WebApi.Contracts.TravelOrders.v2.CreateTravelOrderValueReturnResponse
            {
                AcKey = newAcKey,
                DocumentNumber = newAcKey,
                Date = date,
                Amount = totalAmount,
                Currency = currency,
                HasExistingValueReturn = false,
                Message = "Value return document created successfully"
            };
        }
        finally
        {
            // Closes only a connection this method opened.
            if (wasClosed && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }
    }
}
}
