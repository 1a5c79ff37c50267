/*
 * Serves cash register documents and their links to travel orders through one EF Core context. The
 * list and report queries run SQL resource scripts, materialize the rows, and then filter, total,
 * sort and page them in memory. Add, Update and UpdateValue only change tracked entities that are
 * saved later. The travel order methods share one sequence: load the order through the travel
 * order manager, open the context's connection if it is closed, create session temp tables with
 * EnsureTempTable, read one value from vHR_TrvlValueFormPrimCurrency, and run
 * pHR_NarediTabeloPotNalValutaBI for an amount and a one-character result flag. The distribution
 * methods turn those outputs into responses, while the Create methods go on to insert cash
 * register headers, items and link rows by raw SQL or to call pHR_PotNalFillDataGKVirman for a
 * payment order. Each method closes the connection only when it opened it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Holds the two collaborators below and the context passed to the base class. The base class
    /// also supplies DbEntitySet for THeCashReg entities and GetNewAcKey, which every
    /// key-generating path falls back to when its own key lookup yields nothing.
    /// </summary>
    public class CashRegisterManager : BaseManager<THeCashReg>, ICashRegisterManager
    {
        /// <summary>
        /// Resolves a travel order's AcDocType into the settings record whose AcDocTypeCashReg,
        /// AcDocTypeCashRegPreePay, AcDocTypeCashRegPay, AcPayOrdDocType and AcDocTypeRef fields
        /// provide every default document type used in this class.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Loads a travel order by key. The distribution, lookup, default-type and create methods
        /// all start with it, and they either throw ArgumentException or return null when it
        /// returns null.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        /// <summary>
        /// The context goes to the base constructor and is reached afterwards through Context. Both
        /// managers are kept for the whole lifetime of this instance.
        /// </summary>
        public CashRegisterManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager, ITravelOrderManager travelOrderManager) : base(context)
        {
            _documentTypeManager = documentTypeManager;
            _travelOrderManager = travelOrderManager;
        }

        /// <summary>
        /// Asks ppa_temp_tables_create_text for the creation script of a temp table and runs that
        /// script. The name is embedded in the EXEC text with each single quote doubled, so O'X is
        /// sent as N'O''X'. The script is built by joining, in row order, the value of the column
        /// named script (matched case-insensitively) from each returned row; a missing column or a
        /// null value adds nothing. A null result or a blank script means nothing is executed, and
        /// the later # table reads then rely on the table already existing in the session.
        /// </summary>
        private void EnsureTempTable(string tableName)
        {
            var ensureSql = $"EXEC ppa_temp_tables_create_text @p_table_names = N'{tableName.Replace("'", "''")}', @p_type = 0";
            var ensureResult = SpCall.WithContext(Context).WithSql(ensureSql).ExecuteRawSql();
            // With several rows the pieces are concatenated without separators, so a script split
            // across two rows is rebuilt exactly as returned.
            var ensureScript = ensureResult != null
                ? string.Concat(ensureResult.Select(row => row.FirstOrDefault(c => string.Equals(c?.Column, "script",
                    StringComparison.OrdinalIgnoreCase))?.Value?.ToString() ?? ""))
                : null;

            if (!string.IsNullOrWhiteSpace(ensureScript))
            {
                // The script is executed as one command. Because # tables belong to the session
                // that created them, the callers keep the connection open so that their later
                // reads see the table.
                SpCall.WithContext(Context).WithSql(ensureScript).ExecuteCommand();
            }
        }

        /// <summary>
        /// Reads AcPrimCurrency from the first VpaSysParam row without tracking. No row or a null
        /// value gives "EUR". CreatePaymentOrder and CreatePaymentOrderForPaymentOrder pass the
        /// result as both currency inputs of pHR_NarediTabeloPotNalValutaBI.
        /// </summary>
        private string GetPrimaryCurrency()
        {
            return Context.VpaSysParam
                .AsNoTracking()
                .Select(p => p.AcPrimCurrency)
                .FirstOrDefault() ?? "EUR";
        }

        /// <summary>
        /// Runs the CashRegister.GetDocuments script with the status flags and the date window,
        /// materializes every returned row, and then applies the remaining filters, the sort, the
        /// quick ranges, the totals and the paging in memory. Because the list is wrapped with
        /// AsQueryable, each later Sum, Distinct, Count and Paginate re-runs the in-memory chain
        /// over that list without going back to the database. userId is compared only when
        /// OnlyMyDocuments is set. The search object is changed along the way: DateFrom, DateTo
        /// and, when empty, SortColumn and SortOrder are overwritten.
        /// </summary>
        public LanreVex.WebApi.Contracts.PagedResult<CashRegisterResponse> GetPagedResults(CashRegisterSearch search, int userId)
        {
            // Drops the time part of DateFrom, and moves DateTo to midnight at the start of the
            // next day. For example, 14:30 on day 10 becomes 00:00 on day 11, so a strict
            // less-than bound still takes in the whole last day.
            search.DateFrom = search.DateFrom.Date;
            search.DateTo = search.DateTo.Date.AddDays(1);
            // This is the numeric form of the keywords, and it is used only for the prefix test on
            // Paid rendered by ToStringNumber. When the result is null or empty, that branch of
            // the keyword test is switched off.
            var keywordsNumber = search.Keywords.ToNumberFormat();
            // A comma-separated single field takes priority over the list property. The filter
            // below applies whichever list results, and an empty list filters nothing.
            var paymentMethods = !string.IsNullOrEmpty(search.PaymentMethod) 
                ? search.PaymentMethod.Split(',').ToList()
                : search.PaymentMethods?.ToList() ?? new List<string>();
            // Follows the same rule as the payment methods. DocumentType "A,B" becomes the list A
            // and B and wins over DocumentTypes; with neither set, the list is empty and every
            // document type passes. Split does not trim, so "A, B" yields "A" and " B".
            var docTypes = !string.IsNullOrEmpty(search.DocumentType) 
                ? search.DocumentType.Split(',').ToList()
                : search.DocumentTypes?.ToList() ?? new List<string>();
            
            // When the caller gives no sort column, rows are ordered newest first by Date. A given
            // SortColumn keeps whatever SortOrder the caller sent.
            if (String.IsNullOrEmpty(search.SortColumn))
            {
                search.SortColumn = "Date";
                search.SortOrder = PagingExtensions.SortOrderDesc;
            }
            // The script receives only the two status flags and the date window. Subject, payment
            // method, document type, currency, clerk and keyword filters are all applied
            // afterwards to the materialized list.
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetDocuments");
            // A row passes when every given filter matches. For keywords, any one test is enough:
            // AcKeyView contains them (case-sensitive); the date formatted with search.DateFormat
            // contains them; SubjectId, DocumentNumber or PaymentMethod contains them (ignoring
            // case); StatusText starts with them (ignoring case); or the Paid amount starts with
            // keywordsNumber. So "pa" matches a status text "Paid" but not "Unpaid", while a
            // document number "X-PA1" matches through Contains.
            var query = SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("StatusConfirmed", search.StatusConfirmed)
                .WithParameter("StatusNotConfirmed", search.StatusNotConfirmed)
                .WithParameter("DateFrom", search.DateFrom)
                .WithParameter("DateTo", search.DateTo)
                .ExecuteScript<CashRegisterResponse>().ToList().AsQueryable()
                .Where(q => (!search.OnlyMyDocuments || q.ClerkId == userId) &&
                            (string.IsNullOrEmpty(search.SubjectId) || q.SubjectId == search.SubjectId) &&
                            (paymentMethods.Count == 0 || paymentMethods.Contains(q.PaymentMethodId)) &&
                            (docTypes.Count == 0 || docTypes.Contains(q.DocumentType)) &&
                            (string.IsNullOrEmpty(search.Currency) || q.Currency == search.Currency) &&
                            (string.IsNullOrEmpty(search.Keywords) || q.AcKeyView.Contains(search.Keywords) ||
                             q.Date != null && q.Date.Value.ToString(search.DateFormat).Contains(search.Keywords) ||
                             q.SubjectId != null && q.SubjectId.Contains(search.Keywords,
                                 StringComparison.OrdinalIgnoreCase) ||
                             q.SubjectId != null && q.SubjectId.Contains(search.Keywords,
                                 StringComparison.OrdinalIgnoreCase) ||
                             q.DocumentNumber != null && q.DocumentNumber.Contains(search.Keywords,
                                 StringComparison.OrdinalIgnoreCase) ||
                             q.PaymentMethod != null && q.PaymentMethod.Contains(search.Keywords,
                                 StringComparison.OrdinalIgnoreCase) ||
                             q.StatusText != null && q.StatusText.StartsWith(search.Keywords,
                                 StringComparison.OrdinalIgnoreCase)||
                             (!string.IsNullOrEmpty(keywordsNumber)&& q.Paid.ToStringNumber().StartsWith(keywordsNumber))))
                .Filter(search)
                .Sort(search);

            // The quick ranges are applied after Sort. SelectLastTen keeps the ten newest rows by
            // Date and replaces the earlier ordering; any quick filter that follows only narrows
            // those ten. For example, SelectLastTen together with SelectToday returns only those
            // of the ten that are dated today.
            if (search.SelectLastTen)
            {
                query = query.OrderByDescending(o => o.Date).Take(10);
            }

            // The comparison with today's midnight is an equality test, so only rows whose Date
            // has no time part match. The server's local clock decides what today is.
            if (search.SelectToday)
            {
                var today = DateTime.Now.Date;
                // The date is captured once before the lambda, so every row is compared with the
                // same midnight value.
                query = query.Where(q => q.Date == today);
            }

            // SelectLastMonth and SelectLastQuarter use a window that rolls back from the current
            // moment, not calendar months. At 15:00, a row dated before 15:00 on the same day one
            // month earlier is dropped. Rows with a null Date fail the comparison and drop out.
            if (search.SelectLastMonth)
            {
                // DateTime.Now is read inside the lambda, so it is evaluated again for every row
                // and every time the query is enumerated.
                query = query.Where(q => q.Date >= DateTime.Now.AddMonths(-1));
            }

            if (search.SelectLastQuarter)
            {
                // Works like the one-month window but reaches back three months from now; when
                // both flags are set, the tighter one-month bound decides.
                query = query.Where(q => q.Date >= DateTime.Now.AddMonths(-3));
            }

            // SelectCustom keeps rows from search.DateFrom inclusive up to an exclusive end built
            // from search.DateTo. Rows with a null Date drop out.
            if (search.SelectCustom)
            {
                var dateTo = search.DateTo.Date.AddDays(1);
                query = query.Where(q => search.DateFrom <= q.Date && q.Date < dateTo);
            }

            var sum = query.Where(q => q.Type == "P").Sum(q => q.Value);
            var sumWithVat = query.Where(q => q.Type == "I").Sum(q => q.Value);
            var currencies = query.Select(q => q.Currency).Distinct().ToList();
            // A currency is reported only when exactly one distinct value occurs among the
            // filtered rows. Two or more currencies, or no rows, give an empty string. When that
            // single value is null, Currency is null.
            var currency = currencies.Count == 1 ? currencies.FirstOrDefault() : string.Empty;

            // TotalItems counts the same filtered rows the totals came from, before paging. Items
            // holds only the page that Paginate selects from the search object.
            return new LanreVex.WebApi.Contracts.PagedResult<CashRegisterResponse>
            {
                TotalItems = query.Count(),
                Sum = sum - sumWithVat,
                SumVat = sum,
                SumWithVat = sumWithVat,
                Currency = currency,
                Items = query.Paginate(search).ToList()
            };
        }

        /// <summary>
        /// Builds a cash report either by payment method or, when DDW is 2, by subject. The chosen
        /// script runs with subject, document type and date parameters, and ToReportResponseModels
        /// turns the CashReportDb rows into CashReportResponse rows for that grouping. Keyword
        /// filtering, totals, sorting and paging then happen in memory, and the totals are returned
        /// as JSON in OtherDataJson.
        /// </summary>
        public LanreVex.WebApi.Contracts.PagedResult<CashReportResponse> GetReportPagedResults(CashRegisterSearch search, int userId)
        {
            // The keyword test passes a row when the keywords are empty, or appear (ignoring case)
            // in SubjectOrPaymentMethod or Currency. In numeric form they can also prefix
            // Prejemek, Izdatek or Prejemek minus Izdatek; with Prejemek 150 and Izdatek 30, that
            // third test looks at 120. An empty numeric form switches off all three amount tests.
            var keywordsNumber = search.Keywords.ToNumberFormat();

            // The payment-method script is the default; any DDW other than 2 keeps it.
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportPaymentMethod");

            if (search.DDW == 2)
                sql = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportSubject");

            // hack, we add type of doc to the end of DocType
            if (search?.DocumentType?.Length > 1)
                search.DocumentType += search.DocumentType?.Last();

            // DocType receives the value as changed just above: a type of two or more characters
            // gets its last character repeated, so "AB" arrives as "ABB", while "I" stays "I". The
            // search object keeps the longer value afterwards. DateFrom and DateTo lose their time
            // parts but, unlike GetPagedResults, DateTo is not moved to the next day.
            var query = SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty(string.Empty))
                .WithParameter("DocType", search.DocumentType)
                .WithParameter("DateFrom", search.DateFrom.Date)
                .WithParameter("DateTo", search.DateTo.Date)
                .ExecuteScript<CashReportDb>()
                .ToList()
                .AsQueryable()
                .ToReportResponseModels(search.DDW)
                .Where(q => string.IsNullOrEmpty(search.Keywords) ||
                            q.SubjectOrPaymentMethod != null &&
                            q.SubjectOrPaymentMethod.Contains(search.Keywords,
                                StringComparison.OrdinalIgnoreCase) ||
                            (q.Currency != null && q.Currency.Contains(search.Keywords,
                                StringComparison.OrdinalIgnoreCase)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) &&
                             q.Prejemek.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) &&
                             q.Izdatek.ToStringNumber().StartsWith(keywordsNumber)) ||
                            (!string.IsNullOrEmpty(keywordsNumber) && (q.Prejemek - q.Izdatek).ToStringNumber()
                                .StartsWith(keywordsNumber)));

            // Totals are taken from all rows that passed the keyword filter, before sorting and
            // paging, so they stay the same from one page to the next.
            var otherData = GetTotals(query);
            var totalItems = query.Count();

            // Sort and Paginate read the column, order and page from the same search object. Only
            // this page is materialized into Items.
            var items = query
                .Sort(search)
                .Paginate(search)
                .ToList();

            return new LanreVex.WebApi.Contracts.PagedResult<CashReportResponse>
            {
                TotalItems = totalItems,
                OtherDataJson = JsonConvert.SerializeObject(otherData),
                Items = items
            };
        }

        public CashRegDocument GetByAcKey(string acKey)
        {
            var cashReg = GetEntityByAcKey(acKey);
            return cashReg?.ToDocumentModel();
        }

        /// <summary>
        /// Loads the header with its clerk and payment method navigations. The item collection is
        /// then replaced by a second query that also includes each item's payment method, which the
        /// first Include does not load. An unknown key returns null, and the item query is then
        /// skipped.
        /// </summary>
        public THeCashReg GetEntityByAcKey(string acKey)
        {
            var cashReg = DbEntitySet
                .Include(q => q.THeCashRegItem)
                .Include(q => q.AnclerkNavigation)
                .Include(q => q.AcpaymethodNavigation)
                .FirstOrDefault(q => q.Ackey == acKey);

            // The replacement collection is filtered by the same key, so it holds exactly the
            // items of this header.
            if (cashReg is not null)
                cashReg.THeCashRegItem = Context.THeCashRegItem
                    .Include(q => q.AcPayMethodNavigation)
                    .Where(q => q.AcKey == acKey).ToList();

            return cashReg;
        }

        /// <summary>
        /// Creates a header whose key comes from the base class's GetNewAcKey, using the document
        /// type and the document's date. DateTime.MinValue is used when the date is missing. The
        /// editable fields are filled through the private Update and the entity is staged for
        /// insert. Nothing reaches the database until the context saves, but the returned entity
        /// already carries the generated Ackey. AnDocNo and Anrefund start at 0 and Acdept starts
        /// empty.
        /// </summary>
        public THeCashReg Add(CashRegDocument document, int userId)
        {
            var cashReg = new THeCashReg()
            {
                Ackey = GetNewAcKey(document.DocumentType, document.Date?.Date ?? DateTime.MinValue, "tHE_CashReg"),
                Acdoctype = document.DocumentType,
                Acdept = string.Empty,
                AnDocNo = 0,
                Anrefund = 0,
                Actype = document.Type,
                Anuserins = userId,
                Adtimeins = DateTime.Now
            };

            // The private Update also stamps Anuserchg and Adtimechg, so a new header starts with
            // both insert and change stamps from the same user.
            Update(cashReg, document, userId);
            DbEntitySet.Add(cashReg);
            return cashReg;
        }

        /// <summary>
        /// Looks the header up by the document's AcKey without loading its items, overwrites the
        /// editable fields, and marks the whole entity as modified. If no key matches, cashReg is
        /// null and the first assignment in the private Update throws NullReferenceException.
        /// </summary>
        public void Update(CashRegDocument document, int userId)
        {
            var cashReg = DbEntitySet.FirstOrDefault(q => q.Ackey == document.AcKey);
            Update(cashReg, document, userId);
            DbEntitySet.Update(cashReg);
        }

        /// <summary>
        /// Loads the header with its items and recalculates Anpaid. An unknown key does nothing.
        /// The change is only tracked and is written when the context saves.
        /// </summary>
        public void UpdateValue(string acKey, int exceptQid, int userId)
        {
            var cashReg = GetEntityByAcKey(acKey);

            if (cashReg is null)
                return;

            UpdateValue(cashReg, exceptQid, userId);
        }

        /// <summary>
        /// Sets Anpaid to the sum of the item amounts, leaving out the item whose AnQid equals
        /// exceptQid. For example, items with AnQid 1, 2 and 3 and amounts 10, 20 and 30, with
        /// exceptQid 2, give 40. A value that no item has sums all items. THeCashRegItem must be
        /// loaded, as GetEntityByAcKey does.
        /// </summary>
        public void UpdateValue(THeCashReg cashReg, int exceptQid, int userId)
        {
            cashReg.Anpaid = cashReg.THeCashRegItem.Where(q => q.AnQid != exceptQid).Select(q => q.AnAmount).ToList()
                .Sum();

            // The change stamp moves even when the recalculated sum equals the old one.
            cashReg.Anuserchg = userId;
            cashReg.Adtimechg = DateTime.Now;
        }

        /// <summary>
        /// Runs CashRegister.GetTotalLinkedItems for the key. It returns the AcKey of the first
        /// returned row, or null when the script returns no rows.
        /// </summary>
        public string GetLinkedAcKey(string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetTotalLinkedItems");
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("AcKey", acKey)
                .Execute<AcKeyResult>().FirstOrDefault()?.AcKey;
        }

        /// <summary>
        /// The whole delete is done by the CashRegister.DeleteCashReg script, given the key and the
        /// user. The rows it returns are not examined, so this method reports no outcome to its
        /// caller.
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
        /// acLnkKey is passed to the script as its AcKeyView parameter, together with the key and
        /// the type. As with Delete, the returned rows are not examined.
        /// </summary>
        public void DeleteBPBI(string acKey, string acLnkKey, string type)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.DeleteCashRegBPBI");
            SpCall.WithContext(Context)
                 .WithSql(sql)
                 .WithParameter("AcKey",acKey)
                 .WithParameter("AcKeyView", acLnkKey)
                 .WithParameter("Type", type)
                 .Execute<TotalItemsResult>();
        }

        /// <summary>
        /// Maps each row of the payment method script to a lookup pair of AcKey and AcKeyView, in
        /// the order the script returns them.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPaymentMethods()
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetPaymentMethods");
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<AcKeyViewResult>().Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// Copies the editable document fields onto the entity. The date loses its time part. A
        /// null subject, and both document numbers after trimming, are stored as empty strings. The
        /// note is trimmed but stays null when missing. AcLocked is reset to "F" on every save.
        /// AnDocYear is the date's year, or 0 when there is no date. The change stamp is set here,
        /// so both Add and Update record the user.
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
            // Every call unlocks the record, whatever AcLocked held before.
            cashReg.AcLocked = "F";
            cashReg.AcStatus = document.Status;
            cashReg.AnDocYear = document.Date?.Year ?? 0;
            cashReg.Accurrency = document.Currency;
        }

        /// <summary>
        /// Type "I" selects the out-receipt script; any other value, including null, selects the
        /// in-receipt script. The searchTerm filter runs in memory as a case-insensitive prefix
        /// test through ToLower. So "ab" matches "ABC1" but not "XAB", and an empty or null term
        /// keeps every receipt.
        /// </summary>
        public IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetInCashReceipts");
            if (type == "I")
                sql = SqlResourceHelper.GetResourceContent("CashRegister.GetOutCashReceipts");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<THeSetCashReceipt>()
                .Where(s => string.IsNullOrEmpty(searchTerm) ||
                            s.acCashReceipt.ToLower().StartsWith(searchTerm.ToLower())).ToResponseModels();
        }

        /// <summary>
        /// Delegates to NavigationHelper with the table THe_CashReg, the key column acKey and the
        /// column acDocType paired with docType. It passes the context's raw connection, and
        /// isPrevious picks the direction to move from acKey.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            return NavigationHelper.DocumentKeySelect(Context.Database.GetDbConnection(),
                "THe_CashReg", "acKey", acKey, "acDocType", docType, isPrevious);
        }

        /// <summary>
        /// Enumerates the filtered report rows once for each total. Prejemek 150 and Izdatek 30
        /// summed over all rows give ReceiptSum 150, ExpenditureSum 30 and TotalSum 120. With no
        /// rows, the sums are 0. Currency comes from the first row that has a non-empty currency,
        /// and is null when no row has one.
        /// </summary>
        private CashTransactionsReportTotals GetTotals(IQueryable<CashReportResponse> query)
        {
            return new CashTransactionsReportTotals
            {
                ReceiptSum = query.Sum(q => q.Prejemek),
                ExpenditureSum = query.Sum(q => q.Izdatek),
                TotalSum = query.Sum(q => q.Prejemek - q.Izdatek),
                Currency = query.FirstOrDefault(q => !string.IsNullOrEmpty(q.Currency))?.Currency
            };
        }

        /// <summary>
        /// Lists the cash register documents tied to the travel order through the TravelOrders
        /// script. The clerk number becomes text, a null paid amount becomes 0 and null strings
        /// become empty. The rows are materialized by ToList, and the projection runs when the
        /// caller enumerates.
        /// </summary>
        public IEnumerable<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetCashRegistersForTravelOrder");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<TravelOrderCashRegisterResult>()
                .ToList();

            // Referent carries the clerk's number as text, not a name; an order without a clerk
            // gets an empty string.
            return result.Select(r => new TravelOrderCashRegister
            {
                AcKey = r.acKey,
                Date = r.adDate,
                Document = r.acKeyView,
                Referent = r.anClerk?.ToString() ?? string.Empty,
                PaidAmount = r.anPaid.GetValueOrDefault(0),
                Currency = r.acCurrency ?? string.Empty,
                Note = r.acNote ?? string.Empty,
                AcDocType = r.acDocType ?? string.Empty
            });
        }

        /// <summary>
        /// Uses the same row type and mapping as the cash register list over a different script.
        /// CalcZnesek is copied from CalcZNESEK unchanged, so it can stay null where the other
        /// amounts default to 0.
        /// </summary>
        public IEnumerable<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetPaymentOrdersForTravelOrder");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<TravelOrderCashRegisterResult>()
                .ToList();

            return result.Select(r => new TravelOrderPaymentOrder
            {
                AcKey = r.acKey,
                Date = r.adDate,
                Document = r.acKeyView,
                Referent = r.anClerk?.ToString() ?? string.Empty,
                PaidAmount = r.anPaid.GetValueOrDefault(0),
                Currency = r.acCurrency ?? string.Empty,
                Note = r.acNote ?? string.Empty,
                CalcZnesek = r.CalcZNESEK,
                AcDocType = r.acDocType ?? string.Empty
            });
        }

        /// <summary>
        /// Gathers the data for a travel order's cash register expenditure. This covers the
        /// optional distribution items from the item script, the amount from
        /// pHR_NarediTabeloPotNalValutaBI, the per-currency rows in #lHR_TrvlCostDrvPayed, the
        /// default document type, and whether the payment already counts as made. The currency is
        /// the order's own, or "EUR" when the order has none. An unknown order throws
        /// ArgumentException. The connection is opened here if it is closed, and closed again at
        /// the end.
        /// </summary>
        public TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string currency = null, bool includeItems = true)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // The currency chosen here feeds both the item script and @cCalcValuta of the
            // procedure, so the items and the amount share one currency.
            var usedCurrency = travelOrder.AcCurrency ?? "EUR";
            // AdDateCalc takes precedence over AdDate as the reference date passed to the item
            // script.
            var travelOrderDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;

            var items = new List<TravelOrderCashRegisterDistributionItem>();

            // Compute items when requested
            if (includeItems)
            {
                // The item script runs with cFgn "D" and a null nPayOrderValue. An item is
                // Selected only when acSelected is exactly "T", and null amounts become 0. When
                // includeItems is false the list stays empty, and HasItems is false.
                var sqlItems = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                items = SpCall.WithContext(Context)
                    .WithSql(sqlItems)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", usedCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", "D")
                    .WithParameter("dDate", travelOrderDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r => new TravelOrderCashRegisterDistributionItem
                    {
                        Id = r.anID,
                        AcKey = r.acKey ?? string.Empty,
                        Selected = r.acSelected == "T",
                        Type = r.acTrvlType ?? string.Empty,
                        TypeExp = r.anTypeExp,
                        Value = r.anValue ?? 0,
                        Paid = r.anPayedCRAll ?? 0,
                        RemainingToPay = r.anValueForPay ?? 0
                    })
                    .ToList();
            }

            // Always compute total amount (independent of items)

            // Check if CR has other payments in BI currency before doing other things
            // Detect if BI currency has any type of payments (prejemki or izdatki)

            var dbConnectionForBI = Context.Database.GetDbConnection();
            // Records whether the connection was closed, so that only a connection opened here is
            // closed at the end. # tables exist only in the session that created them, so the
            // creation and the read below must share this open connection.
            var wasClosedForBI = dbConnectionForBI.State == System.Data.ConnectionState.Closed;
            if (wasClosedForBI)
                dbConnectionForBI.Open();
            
            // This must run before the procedure call and before the read of
            // #lHR_TrvlCostDrvPayed, both of which need that table in the session.
            EnsureTempTable("lHR_TrvlCostDrvPayed");

            // Gets anValue from the first row of vHR_TrvlValueFormPrimCurrency for the order. No
            // ORDER BY is given, so with several rows the database picks one. No row, or a NULL
            // value, gives null, which is passed to the procedure as DBNull.
            decimal? sitanValue = null;
            using (var sitanCmd = dbConnectionForBI.CreateCommand())
            {
                sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                var sitanScalar = sitanCmd.ExecuteScalar();
                sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
            }

            decimal totalAmount = 0;
            string lResult = null;
            // Calls pHR_NarediTabeloPotNalValutaBI with @lDovoli0 "T", @lObr1450 "F", @lVracilo
            // "F", an empty @cValuta, the order's own currency as @fValutaPN, sitanValue, and the
            // used currency as @cCalcValuta. The amount comes back in the float output
            // @nZaIzplacilo and the one-character flag in @lResult.
            using (var cmd = dbConnectionForBI.CreateCommand())
            {
                cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                cmd.CommandType = CommandType.StoredProcedure;
                var p0 = cmd.CreateParameter(); p0.ParameterName = "@pKljuc"; p0.Value = travelOrderAcKey; cmd.Parameters.Add(p0);
                var p1 = cmd.CreateParameter(); p1.ParameterName = "@lDovoli0"; p1.Value = "T"; cmd.Parameters.Add(p1);
                var p2 = cmd.CreateParameter(); p2.ParameterName = "@cValuta"; p2.Value = string.Empty; cmd.Parameters.Add(p2);
                var p3 = cmd.CreateParameter(); p3.ParameterName = "@lObr1450"; p3.Value = "F"; cmd.Parameters.Add(p3);
                var p4 = cmd.CreateParameter(); p4.ParameterName = "@lVracilo"; p4.Value = "F"; cmd.Parameters.Add(p4);
                var p5 = cmd.CreateParameter(); p5.ParameterName = "@fValutaPN"; p5.Value = travelOrder.AcCurrency ?? string.Empty; cmd.Parameters.Add(p5);
                var p6 = cmd.CreateParameter(); p6.ParameterName = "@tbPotNalVrednostSitanValue"; p6.Value = (object)sitanValue ?? DBNull.Value; cmd.Parameters.Add(p6);
                var p7 = cmd.CreateParameter(); p7.ParameterName = "@cCalcValuta"; p7.Value = usedCurrency; cmd.Parameters.Add(p7);
                // The float output is converted to decimal after the call. A DBNull leaves
                // totalAmount at 0.
                var p8 = cmd.CreateParameter(); p8.ParameterName = "@nZaIzplacilo"; p8.DbType = DbType.Double; p8.Direction = ParameterDirection.Output; cmd.Parameters.Add(p8);
                var p9 = cmd.CreateParameter(); p9.ParameterName = "@lResult"; p9.DbType = DbType.String; p9.Size = 1; p9.Direction = ParameterDirection.Output; cmd.Parameters.Add(p9);

                cmd.ExecuteNonQuery();
                if (p8.Value != DBNull.Value)
                    totalAmount = Convert.ToDecimal(p8.Value);
                // A DBNull flag leaves lResult null, which the checks below treat like any value
                // other than "T".
                lResult = p9.Value as string;
            }

            // Populate per-currency distribution from temp table #lHR_TrvlCostDrvPayed
            var currencies = new List<CurrencyDistribution>();
            // Every row in #lHR_TrvlCostDrvPayed after the procedure has run becomes one currency
            // entry. The code is trimmed and NULL becomes empty, and a NULL amount becomes 0. Rows
            // sharing a currency stay as separate entries.
            using (var distCmd = dbConnectionForBI.CreateCommand())
            {
                distCmd.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                using (var dr = distCmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var cur = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                        var amt = dr.IsDBNull(1) ? 0m : dr.GetDecimal(1);
                        currencies.Add(new CurrencyDistribution { Currency = cur?.Trim() ?? string.Empty, Amount = amt });
                    }
                }
            }

            // Closes only a connection this method opened. A connection that was already open when
            // the method started is left open for its owner.
            if (wasClosedForBI && dbConnectionForBI.State == System.Data.ConnectionState.Open)
                dbConnectionForBI.Close();
            
            // A flag other than "T" zeroes the amount even when the procedure reported one. For
            // example, 37.5 with flag "F" is returned as TotalAmount 0.
            if (string.IsNullOrEmpty(lResult) || lResult != "T")
                totalAmount = 0;

            // The default comes from the AcDocTypeCashRegPreePay setting of the order's document
            // type, and is null when the order or its type cannot be found.
            var defaultDocumentType = GetDefaultCashRegisterDocumentTypeForTravelOrder(travelOrderAcKey);
            // The order counts as already paid when no currency row is above zero and
            // IsTravelOrderAdvancePaymentAlreadyPaid holds, that is, sitanValue is above zero and
            // the flag is not "T". Rows of 0 and -5 with sitanValue 120 and flag "F" give true; a
            // single row of 0.01 gives false.
            var isTravelOrderCashRegisterPaidAlready =
                !currencies.Any(c => c.Amount > 0) && IsTravelOrderAdvancePaymentAlreadyPaid(sitanValue, lResult);
            
            // HasItems is true only when items were requested and at least one came back.
            // Currencies always lists the temp table rows, even when TotalAmount was zeroed.
            return new TravelOrderCashRegisterDistributionResponse
            {
                Items = items,
                TotalAmount = totalAmount,
                DefaultDocumentType = defaultDocumentType,
                HasItems = includeItems && items.Any(),
                Currency = usedCurrency,
                Currencies = currencies,
                IsPaymentOrderPaid = isTravelOrderCashRegisterPaidAlready
            };
        }

        /// <summary>
        /// Gathers the same data as the cash register distribution, with three differences. A given
        /// currency argument overrides the order's currency. cFgn is sent as null to the item
        /// script. And the paid flag is decided by the final payout rules, using a remaining payout
        /// amount read from vHR_TrvlCostDrvPayedValue. An unknown order throws ArgumentException.
        /// </summary>
        public TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string currency = null, bool includeItems = true)
        {
            //  travel order
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // The currency argument wins, then the order's currency, then "EUR". A caller passing
            // "USD" gets USD figures even for an order kept in EUR.
            var usedCurrency = currency ?? (travelOrder.AcCurrency ?? "EUR");
            var travelOrderDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // items from stored procedure directly
            var items = new List<TravelOrderCashRegisterDistributionItem>();
            // The item mapping matches the cash register variant; only the cFgn input and the
            // resolved currency differ.
            if (includeItems)
            {
                var sqlItems = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                items = SpCall.WithContext(Context)
                    .WithSql(sqlItems)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", usedCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", null)
                    .WithParameter("dDate", travelOrderDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r => new TravelOrderCashRegisterDistributionItem
                    {
                        Id = r.anID,
                        AcKey = r.acKey ?? string.Empty,
                        Selected = r.acSelected == "T",
                        Type = r.acTrvlType ?? string.Empty,
                        TypeExp = r.anTypeExp,
                        Value = r.anValue ?? 0,
                        Paid = r.anPayedCRAll ?? 0,
                        RemainingToPay = r.anValueForPay ?? 0
                    })
                    .ToList();
            }

            // Compute total amount to pay and distribution (same logic as in CreatePaymentOrder)
            var dbConnection = Context.Database.GetDbConnection();
            // # tables exist only in the session that created them, so the connection stays open
            // from the temp table creation through to the remaining payout query below.
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            // Creates #lHR_TrvlCostDrvPayed in this session before the procedure runs and before
            // the reader below reads it.
            EnsureTempTable("lHR_TrvlCostDrvPayed");

            // sitanValue later decides whether the remaining payout query runs and how the final
            // payout flag is settled.
            decimal? sitanValue = null;
            using (var sitanCmd = dbConnection.CreateCommand())
            {
                sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                var sitanScalar = sitanCmd.ExecuteScalar();
                sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
            }

            decimal totalAmount = 0;
            // Detect if BI currency has any type of payments (prejemki or izdatki)
            string lResult = null;
            // Uses the same procedure inputs as the cash register variant, but the resolved
            // currency goes into @cCalcValuta, so the amount is expressed in that currency.
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                cmd.CommandType = CommandType.StoredProcedure;
                var p0 = cmd.CreateParameter(); p0.ParameterName = "@pKljuc"; p0.Value = travelOrderAcKey; cmd.Parameters.Add(p0);
                var p1 = cmd.CreateParameter(); p1.ParameterName = "@lDovoli0"; p1.Value = "T"; cmd.Parameters.Add(p1);
                var p2 = cmd.CreateParameter(); p2.ParameterName = "@cValuta"; p2.Value = string.Empty; cmd.Parameters.Add(p2);
                var p3 = cmd.CreateParameter(); p3.ParameterName = "@lObr1450"; p3.Value = "F"; cmd.Parameters.Add(p3);
                var p4 = cmd.CreateParameter(); p4.ParameterName = "@lVracilo"; p4.Value = "F"; cmd.Parameters.Add(p4);
                var p5 = cmd.CreateParameter(); p5.ParameterName = "@fValutaPN"; p5.Value = travelOrder.AcCurrency ?? string.Empty; cmd.Parameters.Add(p5);
                var p6 = cmd.CreateParameter(); p6.ParameterName = "@tbPotNalVrednostSitanValue"; p6.Value = (object)sitanValue ?? DBNull.Value; cmd.Parameters.Add(p6);
                var p7 = cmd.CreateParameter(); p7.ParameterName = "@cCalcValuta"; p7.Value = usedCurrency; cmd.Parameters.Add(p7);
                var p8 = cmd.CreateParameter(); p8.ParameterName = "@nZaIzplacilo"; p8.DbType = DbType.Double; p8.Direction = ParameterDirection.Output; cmd.Parameters.Add(p8);
                // @lResult is declared as a fixed-length one-character string and trimmed after
                // reading, so a blank flag becomes an empty string and counts as not "T".
                var p9 = cmd.CreateParameter(); p9.ParameterName = "@lResult"; p9.DbType = DbType.StringFixedLength; p9.Size = 1; p9.Direction = ParameterDirection.Output; cmd.Parameters.Add(p9);
                cmd.ExecuteNonQuery();
                if (p8.Value != DBNull.Value) totalAmount = Convert.ToDecimal(p8.Value);
                lResult = (p9.Value as string)?.Trim();
            }

            // Per-currency distribution
            var currencies = new List<CurrencyDistribution>();
            // The per-currency rows are read the same way as in the cash register variant: the
            // code is trimmed, and a NULL becomes empty text or 0.
            using (var distCmd = dbConnection.CreateCommand())
            {
                distCmd.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                using (var dr = distCmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var cur = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                        var amt = dr.IsDBNull(1) ? 0m : dr.GetDecimal(1);
                        currencies.Add(new CurrencyDistribution { Currency = cur?.Trim() ?? string.Empty, Amount = amt });
                    }
                }
            }

            // Final expense already done
            decimal remainingPayoutAmount = 0;
            // The remaining payout is read only when sitanValue is above zero; otherwise it stays
            // 0. It sums anValue minus IzplacanoBI over the order's rows, treating NULLs as 0. For
            // example, rows 100/80 and 50/50 give 20. The query runs before the connection is
            // closed.
            if (sitanValue.HasValue && sitanValue.Value > 0)
            {
                using (var payoutRemainingCmd = dbConnection.CreateCommand())
                {
                    payoutRemainingCmd.CommandText =
                        "select isnull(sum(isnull(anValue, 0) - isnull(IzplacanoBI, 0)), 0) from vHR_TrvlCostDrvPayedValue where acKey = @acKey";
                    var p = payoutRemainingCmd.CreateParameter();
                    p.ParameterName = "@acKey";
                    p.Value = travelOrderAcKey;
                    payoutRemainingCmd.Parameters.Add(p);

                    var remainingScalar = payoutRemainingCmd.ExecuteScalar();
                    if (remainingScalar != null && remainingScalar != DBNull.Value)
                        remainingPayoutAmount = Convert.ToDecimal(remainingScalar);
                }
            }

            // Closes only a connection opened by this method, after the last raw command on it.
            if (wasClosed && dbConnection.State == ConnectionState.Open)
                dbConnection.Close();

            // Zeroes the amount for any flag other than "T", as in the cash register variant,
            // before the flags below are derived.
            if (string.IsNullOrEmpty(lResult) || lResult != "T")
                totalAmount = 0;

            // The default comes from AcDocTypeCashRegPay, not from the pre-payment setting used by
            // the cash register variant.
            var defaultDocumentType = GetDefaultPaymentOrderDocumentTypeForTravelOrder(travelOrderAcKey);
            // hasNothingToPayoutAnymore means no currency row is above zero. hasNothingToPay means
            // the flag is not "T" or the amount is at most zero; since the amount is already zero
            // for a non-"T" flag, with flag "T" it reduces to totalAmount <= 0.
            var hasNothingToPayoutAnymore = !currencies.Any(c => c.Amount > 0);
            var hasNothingToPay = string.IsNullOrEmpty(lResult) || lResult != "T" || totalAmount <= 0;
            
            var isTravelOrderFinalPaid = false;
            // The final payout is checked only when both flags hold. Then sitanValue above zero
            // together with a non-"T" flag settles true straight away. Otherwise
            // IsTravelOrderFinalPayoutAlreadyCompleted runs its three scripts and the 0.01
            // threshold. For example, flag "T", amount 0, sitanValue 100, remaining 0.004 and no
            // script rows give true.
            if (hasNothingToPayoutAnymore && hasNothingToPay)
            {
                //this rule is when we have and external payment, we need to check if this is the last payment.
                //even tho there might be some amount to distribute from the source travel order
                if (sitanValue.HasValue && sitanValue.Value > 0 && lResult != "T")
                {
                    isTravelOrderFinalPaid = true;
                }
                else
                {
                    // This call runs its scripts after the raw connection handling above has
                    // finished, and is given the remaining amount already read.
                    isTravelOrderFinalPaid = IsTravelOrderFinalPayoutAlreadyCompleted(travelOrderAcKey, sitanValue , remainingPayoutAmount);
                }
            }

            // IsPaymentOrderPaid carries the final payout result. It is false whenever some
            // currency row is above zero or there is still something to pay.
            return new TravelOrderCashRegisterDistributionResponse
            {
                Items = items,
                TotalAmount = totalAmount,
                DefaultDocumentType = defaultDocumentType,
                HasItems = includeItems && items.Any(),
                Currency = usedCurrency,
                Currencies = currencies,
                IsPaymentOrderPaid = isTravelOrderFinalPaid
            };
        }

        public TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string currency = null)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // The currency argument wins, then the order's currency, then "EUR". The result drives
            // @cCalcValuta, the currency filter on the temp rows, and the item script.
            var distributionCurrency = currency ?? travelOrder.AcCurrency ?? "EUR";
            var travelOrderDate = travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // database connection for multiple operations
            var dbConnection = Context.Database.GetDbConnection();
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                // # tables exist only in the session that created them, so this runs inside the
                // try on the connection opened above.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Reads the same first-row value as the other methods. Here it also becomes the
                // value of the selected items below.
                decimal? sitanValue = null;
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                decimal totalAmount = 0;
                string lResult = null;
                // @lVracilo is "T" only in this call and in CreateTravelOrderValueReturn; the
                // other inputs match the payment calls, with distributionCurrency as @cCalcValuta.
                using (var cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    cmd.CommandType = CommandType.StoredProcedure;
                    var p0 = cmd.CreateParameter(); p0.ParameterName = "@pKljuc"; p0.Value = travelOrderAcKey; cmd.Parameters.Add(p0);
                    var p1 = cmd.CreateParameter(); p1.ParameterName = "@lDovoli0"; p1.Value = "T"; cmd.Parameters.Add(p1);
                    var p2 = cmd.CreateParameter(); p2.ParameterName = "@cValuta"; p2.Value = string.Empty; cmd.Parameters.Add(p2);
                    var p3 = cmd.CreateParameter(); p3.ParameterName = "@lObr1450"; p3.Value = "F"; cmd.Parameters.Add(p3);
                    var p4 = cmd.CreateParameter(); p4.ParameterName = "@lVracilo"; p4.Value = "T"; cmd.Parameters.Add(p4);
                    var p5 = cmd.CreateParameter(); p5.ParameterName = "@fValutaPN"; p5.Value = travelOrder.AcCurrency ?? string.Empty; cmd.Parameters.Add(p5);
                    var p6 = cmd.CreateParameter(); p6.ParameterName = "@tbPotNalVrednostSitanValue"; p6.Value = (object)sitanValue ?? DBNull.Value; cmd.Parameters.Add(p6);
                    var p7 = cmd.CreateParameter(); p7.ParameterName = "@cCalcValuta"; p7.Value = distributionCurrency; cmd.Parameters.Add(p7);
                    var p8 = cmd.CreateParameter(); p8.ParameterName = "@nZaIzplacilo"; p8.DbType = DbType.Double; p8.Direction = ParameterDirection.Output; cmd.Parameters.Add(p8);
                    var p9 = cmd.CreateParameter(); p9.ParameterName = "@lResult"; p9.DbType = DbType.String; p9.Size = 1; p9.Direction = ParameterDirection.Output; cmd.Parameters.Add(p9);
                    cmd.ExecuteNonQuery();
                    if (p8.Value != DBNull.Value)
                        totalAmount = Convert.ToDecimal(p8.Value);
                    // The flag is taken as returned, without trimming, so only exactly "T" counts
                    // in the comparisons below.
                    lResult = p9.Value as string;
                }

                // per-currency distribution
                var currencies = new List<CurrencyDistribution>();
                // Every temp table row becomes a currency entry, with a trimmed code and NULLs
                // turned into empty text or 0.
                using (var distCmd = dbConnection.CreateCommand())
                {
                    distCmd.CommandText = "select acCurrency, anAmount from #lHR_TrvlCostDrvPayed";
                    using (var dr = distCmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var cur = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                            var amt = dr.IsDBNull(1) ? 0m : dr.GetDecimal(1);
                            currencies.Add(new CurrencyDistribution 
                            { 
                                Currency = cur?.Trim() ?? string.Empty, 
                                Amount = amt 
                            });
                        }
                    }
                }

                // With flag "T" and at least one currency row, the total is replaced by the sum of
                // rows whose currency equals distributionCurrency, ignoring case. Rows EUR 30.5,
                // USD 10 and eur 4.5 with EUR requested give 35, and no matching row gives 0.
                // Otherwise a nonzero procedure amount is rounded to two places, halves away from
                // zero, so 12.345 becomes 12.35.
                if (!string.IsNullOrEmpty(lResult) && lResult == "T" && currencies.Any())
                {
                    totalAmount = currencies
                        .Where(c => string.Equals(c.Currency, distributionCurrency, StringComparison.OrdinalIgnoreCase))
                        .Sum(c => c.Amount);
                }
                else if (totalAmount != 0)
                {
                    // The reset further down clears this rounded value unless the flag is "T", so
                    // it survives only when the flag is "T" and the temp table had no rows.
                    totalAmount = Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero);
                }

                var sqlItems = SqlResourceHelper.GetResourceContent("TravelOrders.GetTravelOrderCashRegisterDistributionItems");
                // The item script gets cFgn "D", a null pay order value, and the order's
                // calculation date.
                var items = SpCall.WithContext(Context)
                    .WithSql(sqlItems)
                    .WithParameter("cKey", travelOrderAcKey)
                    .WithParameter("cCurrency", distributionCurrency)
                    .WithParameter("nPayOrderValue", null)
                    .WithParameter("cFgn", "D")
                    .WithParameter("dDate", travelOrderDate)
                    .ExecuteScript<TravelOrderCashRegisterDistributionResult>()
                    .ToList()
                    .Select(r => {
                        
                        // An item counts as selected only when acSelected is exactly "T";
                        // paidAmount defaults to 0.
                        var isSelected = r.acSelected == "T";
                        var paidAmount = r.anPayedCRAll ?? 0;
                        
                        // in Zalozenina selection, we return value to be 
                        // sitan value for selected items
                        // or remaining to pay for non selected items
                        decimal itemValue;
                        decimal itemRemainingToPay;
                        
                        // A selected item with a known sitanValue takes that value, and its
                        // remainder is sitanValue minus paid. For example, sitanValue 200 and paid
                        // 50 give Value 200 and RemainingToPay 150; paid 250 would give -50. Other
                        // items keep the script's anValue and anValueForPay, with NULLs as 0.
                        if (isSelected && sitanValue.HasValue)
                        {
                            itemValue = sitanValue.Value;
                            itemRemainingToPay = itemValue - paidAmount;
                        }
                        else
                        {
                            itemValue = r.anValue ?? 0;
                            itemRemainingToPay = r.anValueForPay ?? 0;
                        }
                        
                        return new TravelOrderCashRegisterDistributionItem
                        {
                            Id = r.anID,
                            AcKey = r.acKey ?? string.Empty,
                            Selected = isSelected,
                            Type = r.acTrvlType ?? string.Empty,
                            TypeExp = r.anTypeExp,
                            Value = itemValue,
                            Paid = paidAmount,
                            RemainingToPay = itemRemainingToPay
                        };
                    })
                    .ToList();

                // Get default document type for value return (DocTypeCashRegReturn)
                var defaultDocumentType = GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrder);

                // Return only the default data without creating a document
                if (string.IsNullOrEmpty(lResult) || lResult != "T")
                    totalAmount = 0;

                // HasExistingValueReturn is always false and Message is null here. HasItems only
                // reports whether the item script returned rows.
                return new TravelOrderValueReturnDefaultDataResponse
                {
                    Currencies = currencies,
                    Items = items,
                    DefaultDocumentType = defaultDocumentType,
                    TotalAmount = totalAmount,
                    Currency = distributionCurrency,
                    HasItems = items.Any(),
                    HasExistingValueReturn = false,
                    Message = null
                };
            }
            finally
            {
                // Runs on success and on exceptions alike, so a connection opened here is never
                // left open.
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// The travel order is loaded only to reject an unknown key; nothing else about the order
        /// affects the list. Each row of VPaSetDocTypeLookups with AcSetOf "B" and AcType "I"
        /// becomes one entry, ordered by type and then designation. A type that appears on two rows
        /// is listed twice.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // Return I type, B subtype document types for cash registers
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
        /// Uses the same filter as the cash register list but groups by AcDocType, so each type
        /// appears once. Designation and name come from the first row of each group; the groups
        /// have no inner order, so the database decides which row that is.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // Return I type, B subtype document types, grouped by document type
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
        /// Lists the choices for value return documents from rows of AcType "P", ordered by type
        /// and then designation. The order is loaded only to reject an unknown key.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // Return P type, B subtype document types for cash registers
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
        /// Returns the AcDocTypeCashRegPreePay setting of the order's document type. It returns
        /// null when the order or its document type cannot be found, and an unset field comes back
        /// as stored, null or empty. CreateTravelOrderCashRegisterExpenditure then throws "Document
        /// type is required" if the request gave no type either.
        /// </summary>
        public string GetDefaultCashRegisterDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                return null;
            
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
                return null;

            var candidate = documentType!.AcDocTypeCashRegPreePay;
            
            if (string.IsNullOrEmpty(candidate))
                candidate = documentType.AcDocTypeCashRegPreePay;

            return candidate;
        }

        /// <summary>
        /// Loads the order and hands it to the private overload.
        /// GetTravelOrderValueReturnDefaultData calls that overload directly with the order it
        /// already holds, which avoids a second load.
        /// </summary>
        public string GetDefaultValueReturnDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            //  travel order
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            return GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrder);
        }

        /// <summary>
        /// Returns null when the order or its document type is missing. When both settings below
        /// are blank, the result can still be null or empty.
        /// </summary>
        private string GetDefaultValueReturnDocumentTypeForTravelOrder(VRwTrvl travelOrder)
        {
            if (travelOrder == null)
                return null;
            
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
                return null;

            // use AcDocTypeCashReg for return documents, fall back to AcDocTypeCashRegPreePay
            var candidate = documentType.AcDocTypeCashReg;
            
            if (string.IsNullOrEmpty(candidate))
                candidate = documentType.AcDocTypeCashRegPreePay;

            return candidate;
        }

        /// <summary>
        /// Creates a cash register expenditure for a travel order with raw SQL on the context's
        /// connection. It checks the inputs against column lengths and computes the amount with
        /// pHR_NarediTabeloPotNalValutaBI. It returns early when the order counts as already paid
        /// or nothing remains to pay. Otherwise it prepares the item temp tables, builds a key, and
        /// inserts a tHE_CashReg header of type "I" with its items, each with a
        /// tHR_LinkTrvlCashRegItem row of type "&lt;". The connection is closed in finally only if
        /// it was opened here.
        /// </summary>
        public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, CreateTravelOrderCashRegisterExpenditureRequest request, int userId)
        {
            // Turns null into an empty string and removes surrounding whitespace.
            string Normalize(string value) => (value ?? string.Empty).Trim();
            // Measures the normalized value but only changes its own local copy, which is why the
            // variables are normalized explicitly below before the checks. A value that is too
            // long throws ArgumentException naming the field, both lengths and the value; a
            // nine-character docType gives "acDocType is too long (9 > 8)".
            void EnsureMax(string field, string value, int max)
            {
                value = Normalize(value);
                if (value.Length > max)
                {
                    throw new ArgumentException($"{field} is too long ({value.Length} > {max}). Value: '{value}'");
                }
            }

            
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // A missing department is stored as an empty string, both in the header and in every
            // item.
            var dept = travelOrder.AcDept ?? string.Empty;
            // Use AcWorker when present; otherwise fall back to AcSubject
            var subjName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
            // A non-null request DocumentType wins over the order's default. If the result is null
            // or empty, the next line throws.
            var docType = request?.DocumentType ?? GetDefaultCashRegisterDocumentTypeForTravelOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(docType))
                throw new ArgumentException("Document type is required");

            // Request values win. Otherwise the currency falls back to the order's currency and
            // then to "EUR", and the date falls back to AdDateCalc and then AdDate.
            var currency = request?.Currency ?? (travelOrder.AcCurrency ?? "EUR");
            var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // Trim inputs and check them against DB column constraints
            docType = Normalize(docType);
            currency = Normalize(currency);
            subjName = Normalize(subjName);
            dept = Normalize(dept);

            // The limits 26, 8, 60, 60, 6 and 6 are checked before any database work, so an
            // oversized value fails without opening the connection. The literal pay method "12" is
            // checked in the same way.
            EnsureMax("acKey", travelOrderAcKey, 26);
            EnsureMax("acDocType", docType, 8);
            EnsureMax("acSubject", subjName, 60);
            EnsureMax("acDept", dept, 60);
            EnsureMax("acPayMethod", "12", 6);
            EnsureMax("acCurrency", currency, 6);

            // Compute amount to pay (same logic as distribution method)
            var dbConnection = Context.Database.GetDbConnection();
            // Remembers whether the connection was closed. The finally block closes it only in
            // that case, leaving a caller's open connection as it was.
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                // Must run before the procedure call. # tables exist only in the session that
                // created them, so the whole method works on this one open connection.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Reads the first-row value that feeds both the procedure and the already-paid
                // check just after it.
                decimal? sitanValue = null;
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                // amount
                decimal amountToPay = 0;
                string lResult = null;
                // This call builds SqlParameter objects directly, so it needs the context's
                // connection to be a SQL Server connection. @lResult is declared as a
                // one-character NChar and trimmed after reading.
                using (var cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", travelOrder.AcCurrency ?? string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object)sitanValue ?? DBNull.Value));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", currency));
                    
                    var outputParam = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", SqlDbType.Float) { Direction = ParameterDirection.Output };
                    var outputParam2 = new Microsoft.Data.SqlClient.SqlParameter("@lResult", SqlDbType.NChar, 1) { Direction = ParameterDirection.Output };
                    cmd.Parameters.Add(outputParam);
                    cmd.Parameters.Add(outputParam2);
                    
                    cmd.ExecuteNonQuery();
                    if (outputParam.Value != DBNull.Value)
                        amountToPay = Convert.ToDecimal(outputParam.Value);
                    lResult = outputParam2.Value as string;
                    lResult = (lResult)?.Trim();
                    // Returns before any insert when sitanValue is above zero and the flag is not
                    // "T". The result has HasNothingToPay and IsAlreadyPaid set. For example,
                    // sitanValue 80 with flag "F" returns here even if the procedure reported an
                    // amount. The finally block still closes the connection.
                    if (IsTravelOrderAdvancePaymentAlreadyPaid(sitanValue, lResult))
                    {
                        return new CreateTravelOrderCashRegisterExpenditureResponse
                        {
                            Date = date,
                            Currency = currency,
                            HasNothingToPay = true,
                            IsAlreadyPaid = true
                        };
                    }
                }

                // use user provided amount if provided
                if (request?.Amount != null && request.Amount.Value > 0)
                {
                    // A positive requested amount replaces the computed one. For example, a
                    // request for 50 produces a header and items of 50, even when the procedure
                    // reported 30.
                    amountToPay = request.Amount.Value;
                }

                // Zero or negative amounts stop here with HasNothingToPay and no document. A
                // negative procedure result is handled the same as zero.
                if (amountToPay <= 0)
                {
                    return new CreateTravelOrderCashRegisterExpenditureResponse
                    {
                        Date = date,
                        Currency = currency,
                        HasNothingToPay = true
                    };
                }

                // Creates #lhr_trvlCashRegItem and runs pHR_TrvlCashRegItemPrep for the order,
                // currency and date, with the pay order inputs and cFgn sent as NULL. Both steps
                // run on the open session before the key is built.
                EnsureTempTable("lhr_trvlCashRegItem");
                using (var itemPrepCmd = dbConnection.CreateCommand())
                {
                    itemPrepCmd.CommandText = "pHR_TrvlCashRegItemPrep";
                    itemPrepCmd.CommandType = CommandType.StoredProcedure;
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    itemPrepCmd.ExecuteNonQuery();
                }

                // we use stored procedure output
                EnsureTempTable("lHR_TrvlPayedValue");
                // Fills #lHR_TrvlPayedValue with one row per currency and cost driver from
                // vHR_TrvlCostDrvPayedValue, with anValue minus IzplacanoBI as the amount. A NULL
                // in either column gives a NULL amount, which is read later as 0. The INSERT names
                // no columns, so the select order must match the table's columns.
                using (var populateCmd = dbConnection.CreateCommand())
                {
                    populateCmd.CommandText = "INSERT INTO #lHR_TrvlPayedValue select acCurrency, acCostDrv, anValue-IzplacanoBI as anAmount from vHR_TrvlCostDrvPayedValue where acKey = @acKey";
                    populateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    populateCmd.ExecuteNonQuery();
                }

                // Generate cash register document (similar to pHR_TrrvlCRFillData)
                string newAcKey = null;
                // Builds the key. pPA_SysParamKeyGet returns a prefix for the document type and
                // date. If there is a prefix, the highest tHE_CashReg key that starts with it,
                // compared as strings, goes to pHE_GetNewKeyParse for the next key. If there is no
                // such key, the first key is the prefix padded to 13 characters and ending in 1.
                // An empty prefix, or no key from either step, falls back to the base class's
                // GetNewAcKey.
                using (var keyGet = dbConnection.CreateCommand())
                {
                    keyGet.CommandText = "pPA_SysParamKeyGet";
                    keyGet.CommandType = System.Data.CommandType.StoredProcedure;
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", docType));
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                    keyGet.Parameters.Add(prefixParam);
                    keyGet.ExecuteNonQuery();
                    var prefix = prefixParam.Value as string ?? string.Empty;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        // read max key
                        using (var maxKeyCmd = dbConnection.CreateCommand())
                        {
                            // The prefix is passed as a parameter with % appended, so LIKE matches
                            // every key that begins with it. Descending order puts the highest of
                            // those keys first.
                            maxKeyCmd.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                            maxKeyCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                            var maxKey = maxKeyCmd.ExecuteScalar() as string;
                            
                            if (!string.IsNullOrEmpty(maxKey))
                            {
                                // use pHE_GetNewKeyParse to get the next number
                                using (var parseCmd = dbConnection.CreateCommand())
                                {
                                    parseCmd.CommandText = "pHE_GetNewKeyParse";
                                    parseCmd.CommandType = System.Data.CommandType.StoredProcedure;
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", maxKey));
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                    var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                                    parseCmd.Parameters.Add(newKeyParam);
                                    parseCmd.ExecuteNonQuery();
                                    newAcKey = newKeyParam.Value as string;
                                }
                            }
                            else
                            {
                                // remaining is the room left in a 13-character key. Prefix "P1"
                                // leaves 11, padded as "00000000001", giving "P100000000001". A
                                // prefix of 13 or more characters leaves no room and throws.
                                var remaining = 13 - prefix.Length;
                                if (remaining <= 0)
                                {
                                    throw new InvalidOperationException($"Cash register key prefix too long ({prefix.Length} > 12). Prefix: '{prefix}'");
                                }
                                var zeros = "1".PadLeft(remaining, '0');
                                newAcKey = prefix + zeros;
                            }
                        }
                    }
                }
                
                // Also covers a DBNull output from pHE_GetNewKeyParse, which "as string" turns
                // into null.
                if (string.IsNullOrEmpty(newAcKey))
                {
                    newAcKey = GetNewAcKey(docType, date, "tHE_CashReg");
                }

                // An over-long key is rejected here with ArgumentException rather than cut to 13
                // characters, as the final payment and value return paths do.
                EnsureMax("newAcKey", newAcKey, 13);
                using (var insertCmd = dbConnection.CreateCommand())
                {
                    // pass date as string yyyyMMdd so SQL compares correctly
                    var adDate = date.ToString("yyyyMMdd");
                    // The header gets pay method "12", type "I", the current user as clerk, and
                    // the full amount as anPaid; columns not listed take their defaults. Sending
                    // the date as yyyyMMdd text lets SQL Server convert it without depending on
                    // language or date format settings.
                    insertCmd.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", docType));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", adDate));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjName));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "I"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", amountToPay));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));
                    insertCmd.ExecuteNonQuery();
                }

                // create cash register items
                var itemNo = 1;
                
                // When distributed is true, query vHR_TrvlCostDrvOtherCostValue for detailed items
                if (request?.Distributed == true)
                {
                    // Query detailed cost driver items instead of using temp table
                    var detailedItems = new List<(string acCostDrv, string acSetOf, int? anTypeExp, string acName, decimal anValue)>();
                    // Sums anValue by cost driver, set, expense type and other cost name for the
                    // order and currency. T is left-joined, so an expense type without a name
                    // still appears, with an empty name. Rows are ordered by cost driver
                    // descending, which sets the item numbering.
                    using (var itemsCmd = dbConnection.CreateCommand())
                    {
                        itemsCmd.CommandText = @"select P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName, sum(P.anValue) as anValue 
                                                from vHR_TrvlCostDrvOtherCostValue P 
                                                join tHR_Trvl G on P.acKey = G.acKey 
                                                left join vHR_TrvlOtherCostType T on P.anTypeExp = T.anType and G.acDocType = T.acDocType 
                                                where P.acKey = @acKey and P.acCurrency = @currency 
                                                group by P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName 
                                                order by P.acCostDrv desc, P.acSetOf, P.anTypeExp";
                        itemsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                        itemsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));
                        using (var itemsReader = itemsCmd.ExecuteReader())
                        {
                            while (itemsReader.Read())
                            {
                                // NULL columns become empty strings, a null expense type, or a 0
                                // amount, so every row can be classified below.
                                var item = (
                                    acCostDrv: itemsReader.IsDBNull(0) ? string.Empty : itemsReader.GetString(0),
                                    acSetOf: itemsReader.IsDBNull(1) ? string.Empty : itemsReader.GetString(1),
                                    anTypeExp: itemsReader.IsDBNull(2) ? (int?)null : itemsReader.GetInt32(2),
                                    acName: itemsReader.IsDBNull(3) ? string.Empty : itemsReader.GetString(3),
                                    anValue: itemsReader.IsDBNull(4) ? 0m : itemsReader.GetDecimal(4)
                                );
                                detailedItems.Add(item);
                            }
                        }
                    }

                    // Create cash register items for each detailed cost driver item
                    foreach (var item in detailedItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var acSetOf = item.acSetOf;
                        var otherCostName = item.acName;
                        var itemAmount = item.anValue;

                        var itemCalMark = string.Empty;
                        // Items default to "Akontacija". Set codes D and DN map to mark D, K and
                        // KM map to K, and S and ST map to S, each with its own name. Any other
                        // set leaves the mark empty, and the row is then not inserted.
                        var itemItemName = "Akontacija";

                        if (acSetOf == "D" || acSetOf == "DN")
                        {
                            itemCalMark = "D";
                            itemItemName = "Akontacija - Dnevnice";
                        }
                        else if (acSetOf == "K" || acSetOf == "KM")
                        {
                            itemCalMark = "K";
                            itemItemName = "Akontacija - Kilometrina";
                        }
                        else if (acSetOf == "S" || acSetOf == "ST")
                        {
                            itemCalMark = "S";
                            // For marked S rows, the other cost name from the lookup goes into the
                            // item name; without a name, the fixed text ending in "Drugo" is used.
                            if (!string.IsNullOrEmpty(otherCostName))
                                itemItemName = $"Akontacija - Dodatni stroški {otherCostName}:";
                            else
                                itemItemName = "Akontacija - Dodatni stroški Drugo";
                        }

                        // Only create cash register item if it's one of the recognized types (D, K, S)
                        if (!string.IsNullOrEmpty(itemCalMark))
                        {
                            using (var insertItemCmd = dbConnection.CreateCommand())
                            {
                                // acLinkDoc is the travel order key with a dash inserted after its
                                // second and fifth characters, so "AB1234567" becomes
                                // "AB-123-4567". A key shorter than five characters makes the
                                // second Insert throw ArgumentOutOfRangeException.
                                var doc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                                // Each item carries the new header key and its running number, pay
                                // method "12", account "1650", the row's amount, the travel order
                                // as acLnkKey, the set mark as acTrvlType, and the order's
                                // department.
                                insertItemCmd.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNo));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", itemItemName));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "1650"));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", itemAmount));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", doc));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", itemCalMark));
                                insertItemCmd.ExecuteNonQuery();

                                // Create link record
                                using (var insertLinkCmd = dbConnection.CreateCommand())
                                {
                                    // The link row points from the travel order (acKey, anNo 0) to
                                    // the cash register item (acLnkKey, with anLnkNo equal to the
                                    // item number). It has type "<" and zero numeric fields. The
                                    // final payment uses ">" and the value return uses "<V" in the
                                    // same table.
                                    insertLinkCmd.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", SqlDbType.Int) { Value = 0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<"));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNo));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", SqlDbType.Float) { Value = 0.0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", SqlDbType.Float) { Value = 0.0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                    insertLinkCmd.ExecuteNonQuery();
                                }

                                // itemNo only advances for rows that were inserted, so skipped
                                // rows leave no gaps: rows with sets D, X and K become items 1 and
                                // 2.
                                itemNo++;
                            }
                        }
                    }
                }
                else
                {
                    // Original logic: use temp table directly
                    var distributedItems = new List<(string acCostDrv, decimal anValue)>();
                    // Reads the rows for the chosen currency from #lHR_TrvlPayedValue, highest
                    // cost driver first. Rows with NULL, zero or negative amounts are dropped.
                    using (var readCmd = dbConnection.CreateCommand())
                    {
                        readCmd.CommandText = "select acCostDrv, anAmount from #lHR_TrvlPayedValue where acCurrency = @currency order by acCostDrv desc";
                        readCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));
                        using (var reader = readCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var acCostDrv = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                                var anValue = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                                if (anValue > 0)
                                    distributedItems.Add((acCostDrv, anValue));
                            }
                        }
                    }

                    // amountToPay is always above zero at this point, so both branches end with
                    // exactly one item to insert.
                    if (distributedItems.Count == 0 && amountToPay > 0)
                    {
                        // Fallback: temp table is empty (no stored previous payments found via SP).
                        // Use the first cost driver that has an item in tHR_TrvlItem for this travel order.
                        // This ensures every cash register item gets a non-empty acCostDrv and avoids
                        // tHR_TrvlLinkDocsAgents being created with empty acCostDrv.
                        var firstCostDrv = string.Empty;
                        using (var costDrvLookup = dbConnection.CreateCommand())
                        {
                            // Takes the lowest-numbered travel item line that has a non-empty cost
                            // driver. If there is none, the item is written with an empty cost
                            // driver.
                            costDrvLookup.CommandText = "select top 1 acCostDrv from tHR_TrvlItem where acKey = @acKey and acCostDrv is not null and acCostDrv <> '' order by anNo";
                            costDrvLookup.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                            var costDrvResult = costDrvLookup.ExecuteScalar();
                            if (costDrvResult != null && costDrvResult != DBNull.Value)
                                firstCostDrv = costDrvResult.ToString();
                        }
                        distributedItems.Add((firstCostDrv, amountToPay));
                    }
                    else if (distributedItems.Count > 0)
                    {
                        // When rows were found they collapse into one item: the first row's cost
                        // driver carries the whole amountToPay. For example, rows B 30 and A 20
                        // with amountToPay 60 give a single item B 60, so the temp table amounts
                        // only choose the cost driver.
                        var firstCostDrv = distributedItems[0].acCostDrv;
                        distributedItems = new List<(string, decimal)> { (firstCostDrv, amountToPay) };
                    }
                    
                    foreach (var item in distributedItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var anValue = item.anValue;
                        using (var insertItemCmd = dbConnection.CreateCommand())
                        {
                            var doc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                            // Written with the fixed name "Akontacija", pay method "12", account
                            // "1650" and an empty acTrvlType, unlike the distributed items.
                            insertItemCmd.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNo));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Akontacija"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "12"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "1650"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", anValue));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", doc));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));
                            insertItemCmd.ExecuteNonQuery();

                            // Create link record
                            using (var insertLinkCmd = dbConnection.CreateCommand())
                            {
                                // The link for the single item uses type "<" and anLnkNo 1, in the
                                // same form as the distributed path.
                                insertLinkCmd.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", SqlDbType.Int) { Value = 0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<"));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNo));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", SqlDbType.Float) { Value = 0.0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", SqlDbType.Float) { Value = 0.0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                insertLinkCmd.ExecuteNonQuery();
                            }

                            itemNo++;
                        }
                    }
                }

                // The raw commands above have already run. SaveChanges only writes whatever the
                // context itself is tracking, not these inserts.
                Context.SaveChanges();

                // AcKey and DocumentNumber both carry the new key. Amount is the value written to
                // anPaid.
                return new CreateTravelOrderCashRegisterExpenditureResponse
                {
                    AcKey = newAcKey,
                    DocumentNumber = newAcKey,
                    Date = date,
                    Amount = amountToPay,
                    Currency = currency,
                    HasNothingToPay = false
                };
            }
            finally
            {
                // Runs on every path out of the try, including the early returns, and closes only
                // a connection opened by this method.
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Gets the default payment order document type for a travel order.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForTravelOrder(string travelOrderAcKey)
        {
            // Returns null when the order or its document type is missing, or when
            // AcDocTypeCashRegPay is blank. Whitespace-only settings count as missing here,
            // whereas the cash register default only tests for null or empty.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                return null;

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
                return null;

            // payment order document type is from AcDocTypeCashRegPay field
            var paymentOrderDocType = documentType.AcDocTypeCashRegPay;
            if (string.IsNullOrWhiteSpace(paymentOrderDocType))
                return null;

            return paymentOrderDocType;
        }

        /// <summary>
        /// Gets the default payment order document type for a payment order
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForPaymentOrder(string travelOrderAcKey)
        {
            // Has the same shape but reads AcPayOrdDocType. CreatePaymentOrder throws
            // ArgumentException when this returns null.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                return null;

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
                return null;

            // paymnet order document type is secondary from AcPayOrdDocType field
            var paymentOrderDocType = documentType.AcPayOrdDocType;
            if (string.IsNullOrWhiteSpace(paymentOrderDocType))
                return null;

            return paymentOrderDocType;
        }

        /// <summary>
        /// Reads AcDocTypeRef under the same null rules. CreatePaymentOrderForPaymentOrder uses it
        /// as the payment order document type.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                return null;

            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
            if (documentType == null)
                return null;

            var paymentOrderDocType = documentType.AcDocTypeRef;
            if (string.IsNullOrWhiteSpace(paymentOrderDocType))
                return null;

            return paymentOrderDocType;
        }
        
        /// <summary>
        /// An empty or null worker falls back to the subject, and a null subject becomes empty. For
        /// example, worker "" with subject "S1" gives "S1".
        /// </summary>
        private string GetSubjectNameForCashRegister(string acWorker, string fallbackSubjectName)
        {
            // Use AcWorker when present; otherwise fall back to AcSubject
            return string.IsNullOrEmpty(acWorker) ? fallbackSubjectName ?? string.Empty : acWorker;
        }

        /// <summary>
        /// Creates the final payout cash register document. It follows the expenditure path but
        /// without the length checks, the early returns or the requested amount. The header is
        /// inserted even when the flag is not "T" or the amount is zero, and that state is reported
        /// through HasNothingToPay. Header and items use pay method "13" and account "2550", item
        /// names start with "Potovanje", and links use type "&gt;". An unknown order or a missing
        /// document type throws ArgumentException.
        /// </summary>
        public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey, CreateTravelOrderFinalPaymentRequest request, int userId)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            var dept = travelOrder.AcDept ?? string.Empty;
            // Use AcWorker when present; otherwise fall back to AcSubject
            var subjName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
            // The default comes from AcDocTypeCashRegPay, which is the same field the payment
            // order distribution reports.
            var docType = request?.DocumentType ?? GetDefaultPaymentOrderDocumentTypeForTravelOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(docType))
                throw new ArgumentException("Document type is required");

            // Request values win. Otherwise the order's currency, then "EUR", and the calculation
            // date, then the order date, are used.
            var currency = request?.Currency ?? (travelOrder.AcCurrency ?? "EUR");
            var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // database
            var dbConnection = Context.Database.GetDbConnection();
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                // Creates #lHR_TrvlCostDrvPayed on the open session before the procedure runs.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // amount to pay
                decimal? sitanValue = null;
                // Reads the same first-row value that the other paths read; here it only feeds the
                // procedure.
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                decimal amountToPay = 0;
                string lResult = null;
                // Same inputs as the expenditure call, with the resolved currency as @cCalcValuta.
                using (var cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", travelOrder.AcCurrency ?? string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object)sitanValue ?? DBNull.Value));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", currency));
                    var outputParam = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", SqlDbType.Float) { Direction = ParameterDirection.Output };
                    var outputParam2 = new Microsoft.Data.SqlClient.SqlParameter("@lResult", SqlDbType.NChar, 1) { Direction = ParameterDirection.Output };
                    cmd.Parameters.Add(outputParam);
                    cmd.Parameters.Add(outputParam2);
                    cmd.ExecuteNonQuery();
                    if (outputParam.Value != DBNull.Value) amountToPay = Convert.ToDecimal(outputParam.Value);
                    // The flag is taken untrimmed from the one-character output; only "T" means
                    // there is something to pay.
                    lResult = outputParam2.Value as string;
                }

                // hasNothingToPay is true when the flag is not "T" or the amount is zero or less,
                // but it does not stop the method. A header with that amount is still written,
                // with a zero-amount placeholder item when no temp rows exist.
                var hasNothingToPay = false;
                if (string.IsNullOrEmpty(lResult) || lResult != "T" || amountToPay <= 0)
                {
                    hasNothingToPay = true;
                }

                // Creates #lhr_trvlCashRegItem and runs pHR_TrvlCashRegItemPrep for the order,
                // currency and date, exactly as the expenditure path does.
                EnsureTempTable("lhr_trvlCashRegItem");
                using (var itemPrepCmd = dbConnection.CreateCommand())
                {
                    itemPrepCmd.CommandText = "pHR_TrvlCashRegItemPrep";
                    itemPrepCmd.CommandType = CommandType.StoredProcedure;
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    itemPrepCmd.ExecuteNonQuery();
                }
                
                EnsureTempTable("lHR_TrvlPayedValue");
                // Fills #lHR_TrvlPayedValue with the unpaid amount per currency and cost driver,
                // which the non-distributed branch below reads.
                using (var populateCmd = dbConnection.CreateCommand())
                {
                    populateCmd.CommandText = "INSERT INTO #lHR_TrvlPayedValue select acCurrency, acCostDrv, anValue-IzplacanoBI as anAmount from vHR_TrvlCostDrvPayedValue where acKey = @acKey";
                    populateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    populateCmd.ExecuteNonQuery();
                }

                // Generate cash register document
                string newAcKey = null;
                // Builds the key the same way as the expenditure path, except that a prefix of 13
                // or more characters is cut to its first 13 characters instead of throwing.
                using (var keyGet = dbConnection.CreateCommand())
                {
                    keyGet.CommandText = "pPA_SysParamKeyGet";
                    keyGet.CommandType = System.Data.CommandType.StoredProcedure;
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", docType));
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                    keyGet.Parameters.Add(prefixParam);
                    keyGet.ExecuteNonQuery();
                    var prefix = prefixParam.Value as string ?? string.Empty;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        using (var maxKeyCmd = dbConnection.CreateCommand())
                        {
                            maxKeyCmd.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                            maxKeyCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                            var maxKey = maxKeyCmd.ExecuteScalar() as string;
                            
                            if (!string.IsNullOrEmpty(maxKey))
                            {
                                using (var parseCmd = dbConnection.CreateCommand())
                                {
                                    parseCmd.CommandText = "pHE_GetNewKeyParse";
                                    parseCmd.CommandType = System.Data.CommandType.StoredProcedure;
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", maxKey));
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                    var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                                    parseCmd.Parameters.Add(newKeyParam);
                                    parseCmd.ExecuteNonQuery();
                                    newAcKey = newKeyParam.Value as string;
                                }
                            }
                            else
                            {
                                var remaining = 13 - prefix.Length;
                                if (remaining > 0)
                                {
                                    var zeros = "1".PadLeft(remaining, '0');
                                    newAcKey = prefix + zeros;
                                }
                                else
                                {
                                    // With a 13-character prefix this is the prefix itself; with a
                                    // longer prefix, only the first 13 characters are kept.
                                    newAcKey = prefix.Substring(0, 13);
                                }
                            }
                        }
                    }
                }
                
                if (string.IsNullOrEmpty(newAcKey))
                {
                    // Also reached when pHE_GetNewKeyParse returns DBNull, because "as string"
                    // turns that into null.
                    newAcKey = GetNewAcKey(docType, date, "tHE_CashReg");
                }
                
                // key max len 13 chars, ensure compliance
                if (newAcKey != null && newAcKey.Length > 13)
                {
                    // Any key longer than 13 characters, including one from GetNewAcKey, is cut to
                    // 13 here rather than rejected.
                    newAcKey = newAcKey.Substring(0, 13);
                }

                // create cash register header
                using (var insertCmd = dbConnection.CreateCommand())
                {
                    // The header gets pay method "13" and type "I". anPaid is the procedure's
                    // amount, which can be 0, or a figure the procedure reported together with a
                    // flag other than "T".
                    var adDate = date.ToString("yyyyMMdd");
                    insertCmd.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", docType));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", adDate));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjName));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "I"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", amountToPay));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));
                    insertCmd.ExecuteNonQuery();
                }

                var itemNo = 1;
                
                // When distributed is true, query vHR_TrvlCostDrvOtherCostValue for detailed items
                if (request?.Distributed == true)
                {
                    //detailed cost driver items
                    var detailedItems = new List<(string acCostDrv, string acSetOf, int? anTypeExp, string acName, decimal anValue)>();
                    // Uses the same detail query as the expenditure path, summed by cost driver,
                    // set, expense type and name for the order and currency.
                    using (var itemsCmd = dbConnection.CreateCommand())
                    {
                        itemsCmd.CommandText = @"select P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName, sum(P.anValue) as anValue 
                                                from vHR_TrvlCostDrvOtherCostValue P 
                                                join tHR_Trvl G on P.acKey = G.acKey 
                                                left join vHR_TrvlOtherCostType T on P.anTypeExp = T.anType and G.acDocType = T.acDocType 
                                                where P.acKey = @acKey and P.acCurrency = @currency 
                                                group by P.acCostDrv, P.acSetOf, P.anTypeExp, T.acName 
                                                order by P.acCostDrv desc, P.acSetOf, P.anTypeExp";
                        itemsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                        itemsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));
                        using (var itemsReader = itemsCmd.ExecuteReader())
                        {
                            while (itemsReader.Read())
                            {
                                var item = (
                                    acCostDrv: itemsReader.IsDBNull(0) ? string.Empty : itemsReader.GetString(0),
                                    acSetOf: itemsReader.IsDBNull(1) ? string.Empty : itemsReader.GetString(1),
                                    anTypeExp: itemsReader.IsDBNull(2) ? (int?)null : itemsReader.GetInt32(2),
                                    acName: itemsReader.IsDBNull(3) ? string.Empty : itemsReader.GetString(3),
                                    anValue: itemsReader.IsDBNull(4) ? 0m : itemsReader.GetDecimal(4)
                                );
                                detailedItems.Add(item);
                            }
                        }
                    }

                    // Create cash register items for each detailed cost driver item
                    foreach (var item in detailedItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var acSetOf = item.acSetOf;
                        var otherCostName = item.acName;
                        var itemAmount = item.anValue;

                        // Determine item name based on cost driver type (acSetOf)
                        var itemCalMark = string.Empty;
                        // Items default to "Potovanje". Sets D and DN, K and KM, and S and ST map
                        // to marks D, K and S with matching names; other sets are skipped without
                        // using up a number.
                        var itemItemName = "Potovanje";

                        if (acSetOf == "D" || acSetOf == "DN")
                        {
                            itemCalMark = "D";
                            itemItemName = "Potovanje - Dnevnice";
                        }
                        else if (acSetOf == "K" || acSetOf == "KM")
                        {
                            itemCalMark = "K";
                            itemItemName = "Potovanje - Kilometrina";
                        }
                        else if (acSetOf == "S" || acSetOf == "ST")
                        {
                            itemCalMark = "S";
                            if (!string.IsNullOrEmpty(otherCostName))
                                itemItemName = $"Potovanje - Dodatni stroški {otherCostName}";
                            else
                                itemItemName = "Potovanje - Dodatni stroški Drugo";
                        }

                        // Only create cash register item if it's one of the recognized types (D, K, S)
                        if (!string.IsNullOrEmpty(itemCalMark))
                        {
                            using (var insertItemCmd = dbConnection.CreateCommand())
                            {
                                // The key is reformatted with dashes after its second and fifth
                                // characters; a key shorter than five characters throws
                                // ArgumentOutOfRangeException.
                                var doc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                                insertItemCmd.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNo));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", itemItemName));
                                // Pay method "13" and account "2550" are used here, in place of
                                // the expenditure path's "12" and "1650".
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "2550"));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", itemAmount));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", doc));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                                insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", itemCalMark));
                                insertItemCmd.ExecuteNonQuery();

                                // Create link record
                                using (var insertLinkCmd = dbConnection.CreateCommand())
                                {
                                    insertLinkCmd.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", SqlDbType.Int) { Value = 0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                    // The link type ">" is what distinguishes these rows from the
                                    // expenditure links of type "<" in tHR_LinkTrvlCashRegItem.
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", ">"));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNo));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", SqlDbType.Float) { Value = 0.0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", SqlDbType.Float) { Value = 0.0 });
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                    insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                    insertLinkCmd.ExecuteNonQuery();
                                }

                                itemNo++;
                            }
                        }
                    }
                }
                else
                {
                    // Original logic: use temp table directly
                    var distributedItems = new List<(string acCostDrv, decimal anValue)>();
                    // Unlike the expenditure path, each positive row becomes its own item with its
                    // own amount. For example, rows B 30 and A 20 give items 1 and 2 of 30 and 20,
                    // whatever amountToPay is.
                    using (var readCmd = dbConnection.CreateCommand())
                    {
                        readCmd.CommandText = "select acCostDrv, anAmount from #lHR_TrvlPayedValue where acCurrency = @currency order by acCostDrv desc";
                        readCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@currency", currency));
                        using (var reader = readCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var acCostDrv = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                                var anValue = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                                if (anValue > 0)
                                    distributedItems.Add((acCostDrv, anValue));
                            }
                        }
                    }

                    // A single placeholder item with an empty cost driver and a zero amount is
                    // written only when there is nothing to pay and no rows. When there is
                    // something to pay but no rows, the header gets no items.
                    if (hasNothingToPay && distributedItems.Count == 0)
                    {
                        distributedItems.Add((string.Empty, decimal.Zero));
                    }
                    
                    foreach (var item in distributedItems)
                    {
                        var acCostDrv = item.acCostDrv;
                        var anValue = item.anValue;
                        using (var insertItemCmd = dbConnection.CreateCommand())
                        {
                            var doc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                            insertItemCmd.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", itemNo));
                            // The fixed item name is "Potovanje". acTrvlType stays empty, because
                            // this branch has no set codes.
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Potovanje"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "13"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", "2550"));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", anValue));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", doc));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", acCostDrv));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                            insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));
                            insertItemCmd.ExecuteNonQuery();

                            // Create link record
                            using (var insertLinkCmd = dbConnection.CreateCommand())
                            {
                                insertLinkCmd.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                                           VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", SqlDbType.Int) { Value = 0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", ">"));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNo));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", SqlDbType.Float) { Value = 0.0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", SqlDbType.Float) { Value = 0.0 });
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                                insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                                insertLinkCmd.ExecuteNonQuery();
                            }

                            itemNo++;
                        }
                    }
                }

                // The raw inserts have already run. SaveChanges only writes entities tracked by
                // the context.
                Context.SaveChanges();

                // HasNothingToPay is reported alongside a key that exists, because the document
                // was created either way.
                return new CreateTravelOrderCashRegisterExpenditureResponse
                {
                    AcKey = newAcKey,
                    DocumentNumber = newAcKey,
                    Date = date,
                    Amount = amountToPay,
                    Currency = currency,
                    HasNothingToPay = hasNothingToPay
                };
            }
            finally
            {
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Maps the rows of the domestic pay order script one to one. Only a null document type is
        /// replaced, with an empty string; the other fields pass through as returned.
        /// </summary>
        public IEnumerable<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetDomesticPayOrdersForTravelOrder");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<DomesticPayOrderResult>()
                .ToList();

            return result.Select(r => new TravelOrderDomesticPayOrder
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
        /// Applies the same mapping to the VI script, since both scripts share
        /// DomesticPayOrderResult and TravelOrderDomesticPayOrder.
        /// </summary>
        public IEnumerable<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetPaymentOrdersForTravelOrderVI");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<DomesticPayOrderResult>()
                .ToList();

            return result.Select(r => new TravelOrderDomesticPayOrder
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
        /// Creates a payment order for the travel order through pHR_PotNalFillDataGKVirman with
        /// link type "VA". It stops early when a payment order in status G or R already links to
        /// the order. Otherwise it writes the request's reference and bank account fields to
        /// tHR_Trvl, computes the amount in the primary currency, and throws
        /// InvalidOperationException when there is nothing to pay. The tHR_Trvl update has already
        /// run by then, so it stays in place when that check throws.
        /// </summary>
        public CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            // The document type comes from AcPayOrdDocType. There is no request override, so a
            // missing setting always throws.
            var paymentOrderDocumentType = GetDefaultPaymentOrderDocumentTypeForPaymentOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(paymentOrderDocumentType))
                throw new ArgumentException("Payment order document type could not be determined");

            // Database connection to create Payment
            var dbConnection = Context.Database.GetDbConnection();
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                //  existing payment order is here
                var existsOrder = false;
                using (var existsCmd = dbConnection.CreateCommand())
                {
                    existsCmd.CommandText = "pPA_IfExists";
                    existsCmd.CommandType = CommandType.StoredProcedure;
                    // pPA_IfExists receives a complete SQL text to evaluate. The key is embedded
                    // as an N'' literal with single quotes doubled, so O'K is written as N'O''K'.
                    // The @p_bRetBit output decides the result, and DBNull counts as not existing.
                    var strSQL = "select 1 from tHE_PayOrder where acLnkKey = N'" + travelOrderAcKey?.Replace("'", "''") + "' AND acStatus in ('G', 'R')";
                    existsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSQL", strSQL));
                    var boolParam = new Microsoft.Data.SqlClient.SqlParameter("@p_bRetBit", SqlDbType.Bit) { Direction = ParameterDirection.Output };
                    var intParam = new Microsoft.Data.SqlClient.SqlParameter("@p_nError", SqlDbType.Int) { Direction = ParameterDirection.Output };
                    existsCmd.Parameters.Add(boolParam);
                    existsCmd.Parameters.Add(intParam);
                    existsCmd.ExecuteNonQuery();
                    if (boolParam.Value != DBNull.Value)
                        existsOrder = Convert.ToBoolean(boolParam.Value);
                }

                // An existing order returns Success true with an empty key and no changes;
                // HasExistingPaymentOrder is what tells this case apart from a newly created
                // order.
                if (existsOrder)
                {
                    return new CreatePaymentOrderResponse
                    {
                        PaymentOrderAcKey = string.Empty,
                        AmountToPay = 0,
                        Success = true,
                        Message = "Payment order already exists with status 'G' or 'R'",
                        HasExistingPaymentOrder = true
                    };
                }

                // Prepare UPN reference code
                var acRefNo2 = string.Empty;
                // acRefNo2 joins ReferenceCode and ReferenceAdditionalText with a dash, so "R1"
                // and "X" give "R1-X". Without a reference code it stays empty even if additional
                // text is given.
                if (!string.IsNullOrEmpty(request.ReferenceCode))
                {
                    // reference code with additional text join
                    acRefNo2 = request.ReferenceCode;
                    if (!string.IsNullOrEmpty(request.ReferenceAdditionalText))
                    {
                        acRefNo2 += "-" + request.ReferenceAdditionalText;
                    }
                }

                // Update travel order fields
                using (var updateCmd = dbConnection.CreateCommand())
                {
                    // Each null request value is written as NULL, replacing what the order held.
                    // acRefNo2 is never null here, so an empty string is stored when there is no
                    // reference code. adTimeChg uses the server clock and anUserChg is set to the
                    // caller.
                    updateCmd.CommandText = @"UPDATE tHR_Trvl 
                                           SET adTimeChg = GETDATE(), 
                                               acUpnRfcode = @acUpnRfcode,
                                               acCode2 = @acCode2,
                                               acRefNo2 = @acRefNo2, 
                                               anBnkAcctNo = @anBnkAcctNo,
                                               anBnkAcctNoComp = @anBnkAcctNoComp,
                                               anUserChg = @anUserChg 
                                           WHERE acKey = @acKey";
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acUpnRfcode", request.PaymentReferenceCode ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCode2", request.ReferenceCode ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acRefNo2", acRefNo2 ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNo", request.CreditorBankAccountNo ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNoComp", request.DebitorBankAccountNo ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    updateCmd.ExecuteNonQuery();
                }

                // populate temp tables
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Check if remaining amount in other currency to pay is Zero
                // Get initial assigned SitanValue
                decimal? sitanValue = null;
                // sitanValue is passed to the procedure as its @tbPotNalVrednostSitanValue input.
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                decimal amountToPay = 0;
                string lResult = null;
                // Both currency inputs of the procedure use the primary currency from the system
                // parameters instead of the order's currency, so the amount is computed in that
                // currency.
                var primCurrency = GetPrimaryCurrency();
                
                // Generate SP for temporary tables and get the amount to pay
                using (var cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", primCurrency));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object)sitanValue ?? DBNull.Value));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", primCurrency));
                    var outputParam = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", SqlDbType.Float) { Direction = ParameterDirection.Output };
                    var outputParam2 = new Microsoft.Data.SqlClient.SqlParameter("@lResult", SqlDbType.NChar, 1) { Direction = ParameterDirection.Output };
                    cmd.Parameters.Add(outputParam);
                    cmd.Parameters.Add(outputParam2);
                    
                    cmd.ExecuteNonQuery();
                    
                    if (outputParam.Value != DBNull.Value)
                        amountToPay = Convert.ToDecimal(outputParam.Value);
                    lResult = outputParam2.Value as string;
                }

                // Any flag other than "T", or an amount of zero or less, aborts with
                // InvalidOperationException. The reference data written above stays in tHR_Trvl.
                if (string.IsNullOrEmpty(lResult) || lResult != "T" || amountToPay <= 0)
                {
                    throw new InvalidOperationException("Cannot create payment order: no amount to pay or calculation failed");
                }

                // Create payment order
                var paymentOrderAcKey = string.Empty;
                // pHR_PotNalFillDataGKVirman receives the document type, no value date, link type
                // "VA", and the amount as an input/output float. It returns the possibly changed
                // amount and the new key, of up to 13 characters, in place.
                using (var ppoCmd = dbConnection.CreateCommand())
                {
                    ppoCmd.CommandText = "pHR_PotNalFillDataGKVirman";
                    ppoCmd.CommandType = CommandType.StoredProcedure;
                    
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acKey", travelOrderAcKey));
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acPayOrdDocType", paymentOrderDocumentType));
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_dDatumVal", DBNull.Value));
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cLinkType", "VA"));
                    var zaPlaciloParam = new Microsoft.Data.SqlClient.SqlParameter("@p_nZaPlacilo", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = (double)amountToPay };
                    ppoCmd.Parameters.Add(zaPlaciloParam);
                    var keyPayOrderParam = new Microsoft.Data.SqlClient.SqlParameter("@p_acKeyPayOrder", SqlDbType.NVarChar, 13) { Direction = ParameterDirection.InputOutput, Value = string.Empty };
                    ppoCmd.Parameters.Add(keyPayOrderParam);
                    
                    ppoCmd.ExecuteNonQuery();
                    
                    // The response reports the amount as returned by the procedure, not the one
                    // computed before the call.
                    if (zaPlaciloParam.Value != DBNull.Value)
                        amountToPay = Convert.ToDecimal(zaPlaciloParam.Value);
                    if (keyPayOrderParam.Value != DBNull.Value)
                        paymentOrderAcKey = keyPayOrderParam.Value.ToString();
                }

                // Success depends only on a non-empty returned key. HasExistingPaymentOrder is
                // false at this point, because the existing case returned earlier.
                return new CreatePaymentOrderResponse
                {
                    PaymentOrderAcKey = paymentOrderAcKey ,
                    AmountToPay = amountToPay,
                    Success = !string.IsNullOrEmpty(paymentOrderAcKey),
                    Message = !string.IsNullOrEmpty(paymentOrderAcKey) ? "Payment order created successfully" : "Failed to create payment order",
                    HasExistingPaymentOrder = existsOrder
                };
            }
            finally
            {
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Follows the same sequence as CreatePaymentOrder. It differs only in the document type,
        /// which comes from AcDocTypeRef through
        /// GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed, and in the link type "VI" passed
        /// to pHR_PotNalFillDataGKVirman. Here too the tHR_Trvl reference update runs before the
        /// amount check.
        /// </summary>
        public CreatePaymentOrderResponse CreatePaymentOrderForPaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            var paymentOrderDocumentType = GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed(travelOrderAcKey);
            if (string.IsNullOrEmpty(paymentOrderDocumentType))
                throw new ArgumentException("Payment order document type could not be determined");

            // Use connection from context for SP call
            var dbConnection = Context.Database.GetDbConnection();
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                //  existing payment order is here
                var existsOrder = false;
                using (var existsCmd = dbConnection.CreateCommand())
                {
                    existsCmd.CommandText = "pPA_IfExists";
                    existsCmd.CommandType = CommandType.StoredProcedure;
                    // Builds the same existence query as CreatePaymentOrder, so an order created
                    // by either method blocks the other.
                    var strSQL = "select 1 from tHE_PayOrder where acLnkKey = N'" + travelOrderAcKey?.Replace("'", "''") + "' AND acStatus in ('G', 'R')";
                    existsCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSQL", strSQL));
                    var boolParam = new Microsoft.Data.SqlClient.SqlParameter("@p_bRetBit", SqlDbType.Bit) { Direction = ParameterDirection.Output };
                    var intParam = new Microsoft.Data.SqlClient.SqlParameter("@p_nError", SqlDbType.Int) { Direction = ParameterDirection.Output };
                    existsCmd.Parameters.Add(boolParam);
                    existsCmd.Parameters.Add(intParam);
                    existsCmd.ExecuteNonQuery();
                    if (boolParam.Value != DBNull.Value)
                        existsOrder = Convert.ToBoolean(boolParam.Value);
                }

                if (existsOrder)
                {
                    return new CreatePaymentOrderResponse
                    {
                        PaymentOrderAcKey = string.Empty,
                        AmountToPay = 0,
                        Success = true,
                        Message = "Payment order already exists with status 'G' or 'R'",
                        HasExistingPaymentOrder = true
                    };
                }

                // Prepare UPN reference code
                var acRefNo2 = string.Empty;
                // Uses the same rule: "R1" with "X" gives "R1-X", and text without a code is
                // ignored.
                if (!string.IsNullOrEmpty(request.ReferenceCode))
                {
                    acRefNo2 = request.ReferenceCode;
                    if (!string.IsNullOrEmpty(request.ReferenceAdditionalText))
                    {
                        acRefNo2 += "-" + request.ReferenceAdditionalText;
                    }
                }

                // Update travel order fields
                using (var updateCmd = dbConnection.CreateCommand())
                {
                    updateCmd.CommandText = @"UPDATE tHR_Trvl 
                                           SET adTimeChg = GETDATE(), 
                                               acUpnRfcode = @acUpnRfcode,
                                               acCode2 = @acCode2,
                                               acRefNo2 = @acRefNo2, 
                                               anBnkAcctNo = @anBnkAcctNo,
                                               anBnkAcctNoComp = @anBnkAcctNoComp,
                                               anUserChg = @anUserChg 
                                           WHERE acKey = @acKey";
                    // A null request value clears the matching tHR_Trvl column, as in
                    // CreatePaymentOrder.
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acUpnRfcode", request.PaymentReferenceCode ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCode2", request.ReferenceCode ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acRefNo2", acRefNo2 ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNo", request.CreditorBankAccountNo ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anBnkAcctNoComp", request.DebitorBankAccountNo ?? (object)DBNull.Value));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                    updateCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                    updateCmd.ExecuteNonQuery();
                }

                // populate temp tables
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Check if remaining amount in other currency to pay is Zero
                // Get initial assigned SitanValue
                decimal? sitanValue = null;
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                decimal amountToPay = 0;
                string lResult = null;
                
                // The amount is computed in the primary currency, whatever currency the travel
                // order uses.
                var primCurrency = GetPrimaryCurrency();
                
                // Generate SP for temporary tables and get the amount to pay
                using (var cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "F"));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", primCurrency));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object)sitanValue ?? DBNull.Value));
                    cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", primCurrency));
                    var outputParam = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", SqlDbType.Float) { Direction = ParameterDirection.Output };
                    var outputParam2 = new Microsoft.Data.SqlClient.SqlParameter("@lResult", SqlDbType.NChar, 1) { Direction = ParameterDirection.Output };
                    cmd.Parameters.Add(outputParam);
                    cmd.Parameters.Add(outputParam2);
                    
                    cmd.ExecuteNonQuery();
                    
                    if (outputParam.Value != DBNull.Value)
                        amountToPay = Convert.ToDecimal(outputParam.Value);
                    lResult = outputParam2.Value as string;
                }

                // Aborts without creating anything when the flag is not "T" or the amount is zero
                // or less; the tHR_Trvl update above stays.
                if (string.IsNullOrEmpty(lResult) || lResult != "T" || amountToPay <= 0)
                {
                    throw new InvalidOperationException("Cannot create payment order: no amount to pay or calculation failed");
                }

                // Create payment order
                var paymentOrderAcKey = string.Empty;
                using (var ppoCmd = dbConnection.CreateCommand())
                {
                    ppoCmd.CommandText = "pHR_PotNalFillDataGKVirman";
                    ppoCmd.CommandType = CommandType.StoredProcedure;
                    
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acKey", travelOrderAcKey));
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acPayOrdDocType", paymentOrderDocumentType));
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_dDatumVal", DBNull.Value));
                    // The link type "VI" is the only procedure input that differs from
                    // CreatePaymentOrder's call.
                    ppoCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cLinkType", "VI"));
                    var zaPlaciloParam = new Microsoft.Data.SqlClient.SqlParameter("@p_nZaPlacilo", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = (double)amountToPay };
                    ppoCmd.Parameters.Add(zaPlaciloParam);
                    var keyPayOrderParam = new Microsoft.Data.SqlClient.SqlParameter("@p_acKeyPayOrder", SqlDbType.NVarChar, 13) { Direction = ParameterDirection.InputOutput, Value = string.Empty };
                    ppoCmd.Parameters.Add(keyPayOrderParam);
                    
                    ppoCmd.ExecuteNonQuery();
                    
                    if (zaPlaciloParam.Value != DBNull.Value)
                        amountToPay = Convert.ToDecimal(zaPlaciloParam.Value);
                    if (keyPayOrderParam.Value != DBNull.Value)
                        paymentOrderAcKey = keyPayOrderParam.Value.ToString();
                }

                // As in CreatePaymentOrder, Success depends on a non-empty key returned by the
                // procedure.
                return new CreatePaymentOrderResponse
                {
                    PaymentOrderAcKey = paymentOrderAcKey,
                    AmountToPay = amountToPay,
                    Success = !string.IsNullOrEmpty(paymentOrderAcKey),
                    Message = !string.IsNullOrEmpty(paymentOrderAcKey) ? "Payment order created successfully" : "Failed to create payment order",
                    HasExistingPaymentOrder = existsOrder
                };
            }
            finally
            {
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        public CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(string travelOrderAcKey, CreateTravelOrderValueReturnRequest request, int userId)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            if (travelOrder == null)
                throw new ArgumentException($"Travel order with key {travelOrderAcKey} not found");

            var dept = travelOrder.AcDept ?? string.Empty;
            var subjName = GetSubjectNameForCashRegister(travelOrder.AcWorker, travelOrder.AcSubject);
            // The default comes from AcDocTypeCashReg, falling back to AcDocTypeCashRegPreePay.
            var docType = request?.DocumentType ?? GetDefaultValueReturnDocumentTypeForTravelOrder(travelOrderAcKey);
            if (string.IsNullOrEmpty(docType))
                throw new ArgumentException("Document type is required");

            var currency = request?.Currency ?? (travelOrder.AcCurrency ?? "EUR");
            var date = request?.Date ?? travelOrder.AdDateCalc ?? travelOrder.AdDate;

            // Database connection
            var dbConnection = Context.Database.GetDbConnection();
            var wasClosed = dbConnection.State == ConnectionState.Closed;
            if (wasClosed)
                dbConnection.Open();

            try
            {
                // Creates #lHR_TrvlCostDrvPayed on the open session before the optional procedure
                // call.
                EnsureTempTable("lHR_TrvlCostDrvPayed");

                // Difference between prim currency in travel order and distributed DE currency vs expenses
                decimal? sitanValue = null;
                using (var sitanCmd = dbConnection.CreateCommand())
                {
                    sitanCmd.CommandText = "select top 1 anValue from vHR_TrvlValueFormPrimCurrency where acKey = @acKey";
                    var p = sitanCmd.CreateParameter(); p.ParameterName = "@acKey"; p.Value = travelOrderAcKey; sitanCmd.Parameters.Add(p);
                    var sitanScalar = sitanCmd.ExecuteScalar();
                    sitanValue = sitanScalar == null || sitanScalar == DBNull.Value ? (decimal?)null : Convert.ToDecimal(sitanScalar);
                }

                // amount to pay
                decimal amountToPay = 0;
                string lResult = null;
                
                // A missing request, a missing amount or a non-positive amount triggers the
                // calculation. The procedure must then return flag "T" and a positive amount, or
                // InvalidOperationException is thrown before any insert. A caller amount of 40
                // skips the procedure and is used as given.
                if (request == null || request.Amount == null || request.Amount.Value <= 0)
                {
                    using (var cmd = dbConnection.CreateCommand())
                    {
                        cmd.CommandText = "pHR_NarediTabeloPotNalValutaBI";
                        cmd.CommandType = CommandType.StoredProcedure;
                        
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@pKljuc", travelOrderAcKey));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lDovoli0", "T"));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cValuta", string.Empty));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lObr1450", "F"));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@lVracilo", "T"));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@fValutaPN", travelOrder.AcCurrency ?? string.Empty));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@tbPotNalVrednostSitanValue", (object)sitanValue ?? DBNull.Value));
                        cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCalcValuta", currency));
                        var outputParam = new Microsoft.Data.SqlClient.SqlParameter("@nZaIzplacilo", SqlDbType.Float) { Direction = ParameterDirection.Output };
                        // Declared as a one-character NVarChar; the value is read without
                        // trimming.
                        var outputParam2 = new Microsoft.Data.SqlClient.SqlParameter("@lResult", SqlDbType.NVarChar, 1) { Direction = ParameterDirection.Output };
                        cmd.Parameters.Add(outputParam);
                        cmd.Parameters.Add(outputParam2);
                        
                        cmd.ExecuteNonQuery();
                        
                        if (outputParam.Value != DBNull.Value)
                            amountToPay = Convert.ToDecimal(outputParam.Value);
                        lResult = outputParam2.Value as string;
                    }
                    
                    if (string.IsNullOrEmpty(lResult) || lResult != "T" || amountToPay <= 0)
                    {
                        throw new InvalidOperationException("Cannot create value return: no amount to return");
                    }
                }
                else
                {
                    amountToPay = request.Amount.Value;
                    // Marks the caller-supplied amount as valid; the flag is not read again after
                    // this point.
                    lResult = "T";
                }

                // Runs pHR_TrvlCashRegItemPrep on the open session after creating
                // #lhr_trvlCashRegItem, as in the other create paths.
                EnsureTempTable("lhr_trvlCashRegItem");
                using (var itemPrepCmd = dbConnection.CreateCommand())
                {
                    itemPrepCmd.CommandText = "pHR_TrvlCashRegItemPrep";
                    itemPrepCmd.CommandType = CommandType.StoredProcedure;
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKey", travelOrderAcKey));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cCurrency", currency));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPayOrderValue", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKeyPayOrder", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cFgn", DBNull.Value));
                    itemPrepCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    itemPrepCmd.ExecuteNonQuery();
                }

                // key to be used for values
                string newAcKey = null;
                // Follows the key rules of the expenditure path, including the exception for a
                // prefix of 13 or more characters. A longer key from GetNewAcKey is still cut to
                // 13 further down.
                using (var keyGet = dbConnection.CreateCommand())
                {
                    keyGet.CommandText = "pPA_SysParamKeyGet";
                    keyGet.CommandType = System.Data.CommandType.StoredProcedure;
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDocType", docType));
                    keyGet.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDate", date));
                    var prefixParam = new Microsoft.Data.SqlClient.SqlParameter("@cPrefix", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                    keyGet.Parameters.Add(prefixParam);
                    keyGet.ExecuteNonQuery();
                    var prefix = prefixParam.Value as string ?? string.Empty;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        using (var maxKeyCmd = dbConnection.CreateCommand())
                        {
                            maxKeyCmd.CommandText = "SELECT TOP 1 acKey FROM tHE_CashReg WHERE acKey LIKE @prefix ORDER BY acKey DESC";
                            maxKeyCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@prefix", prefix + "%"));
                            var maxKey = maxKeyCmd.ExecuteScalar() as string;
                            
                            if (!string.IsNullOrEmpty(maxKey))
                            {
                                using (var parseCmd = dbConnection.CreateCommand())
                                {
                                    parseCmd.CommandText = "pHE_GetNewKeyParse";
                                    parseCmd.CommandType = CommandType.StoredProcedure;
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljucSelect", maxKey));
                                    parseCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cConst", prefix));
                                    var newKeyParam = new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", System.Data.SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output };
                                    parseCmd.Parameters.Add(newKeyParam);
                                    parseCmd.ExecuteNonQuery();
                                    newAcKey = newKeyParam.Value as string;
                                }
                            }
                            else
                            {
                                var remaining = 13 - prefix.Length;
                                if (remaining <= 0)
                                {
                                    // Thrown when the prefix leaves no room for a sequence number,
                                    // before anything has been inserted.
                                    throw new InvalidOperationException($"Cash register key prefix too long ({prefix.Length} > 12). Prefix: '{prefix}'");
                                }
                                var zeros = "1".PadLeft(remaining, '0');
                                newAcKey = prefix + zeros;
                            }
                        }
                    }
                }
                
                if (string.IsNullOrEmpty(newAcKey))
                {
                    newAcKey = GetNewAcKey(docType, date, "tHE_CashReg");
                }
                
                // key max len 13 chars, ensure compliance
                if (newAcKey != null && newAcKey.Length > 13)
                {
                    // Any key over 13 characters is cut to its first 13, matching the final
                    // payment path.
                    newAcKey = newAcKey.Substring(0, 13);
                }
                
                // debit account from tPA_SetDocType
                var debitAccount = "2550";
                // Starts from the default account "2550". A non-blank acCashRegRetAcctCR for the
                // document type replaces it after trimming; a missing row or a NULL keeps the
                // default.
                using (var accountLookupCmd = dbConnection.CreateCommand())
                {
                    accountLookupCmd.CommandText = "SELECT acCashRegRetAcctCR FROM tPA_SetDocType WHERE acDocType = @acDocType";
                    accountLookupCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", docType));
                    var accountResult = accountLookupCmd.ExecuteScalar();
                    if (accountResult != null && accountResult != DBNull.Value && !string.IsNullOrWhiteSpace(accountResult.ToString()))
                    {
                        debitAccount = accountResult.ToString().Trim();
                    }
                }

                
                using (var insertCmd = dbConnection.CreateCommand())
                {
                    // pass date as string (YYYYMMDD) for proper SQL comparison
                    var adDate = date.ToString("yyyyMMdd");
                    // The header gets pay method "1", type "P", the current user as clerk, and the
                    // whole amount as anPaid. The date is sent as yyyyMMdd text.
                    insertCmd.CommandText = @"insert into tHE_CashReg (acKey, acDocType, adDate, acSubject, acDept, acPayMethod, anClerk, acType, anPaid, acCurrency) 
                                           VALUES (@acKey, @acDocType, @adDate, @acSubject, @acDept, @acPayMethod, @anClerk, @acType, @anPaid, @acCurrency)";
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDocType", docType));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@adDate", adDate));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acSubject", subjName));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "1"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anClerk", userId));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "P"));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anPaid", amountToPay));
                    insertCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCurrency", currency));
                    insertCmd.ExecuteNonQuery();
                }

                // one single item
                var itemNo = 1;
                // Exactly one item is written, numbered 1, with the full amount, no cost driver
                // and no travel type, so the header and the item always carry the same amount.
                using (var insertItemCmd = dbConnection.CreateCommand())
                {
                    // The dash format matches the other paths, and a travel order key shorter than
                    // five characters throws ArgumentOutOfRangeException.
                    var doc = travelOrderAcKey.Insert(2, "-").Insert(6, "-");
                    insertItemCmd.CommandText = @"insert into tHE_CashRegItem (acKey, anNo, acName, acPayMethod, acAcct, anAmount, acLnkKey, acLinkDoc, acCostDrv, acDept, acTrvlType) 
                                                 VALUES (@acKey, @anNo, @acName, @acPayMethod, @acAcct, @anAmount, @acLnkKey, @acLinkDoc, @acCostDrv, @acDept, @acTrvlType)";
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", newAcKey));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", 1));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acName", "Vračilo"));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acPayMethod", "1"));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acAcct", debitAccount));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anAmount", amountToPay));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", travelOrderAcKey));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLinkDoc", doc));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acCostDrv", string.Empty));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acDept", dept));
                    insertItemCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acTrvlType", string.Empty));
                    insertItemCmd.ExecuteNonQuery();

                    // Create link record
                    using (var insertLinkCmd = dbConnection.CreateCommand())
                    {
                        insertLinkCmd.CommandText = @"INSERT INTO tHR_LinkTrvlCashRegItem(acKey,anNo,acLnkKey,acType,anLnkNo,anFieldNA,anFieldNB,anUserChg,anUserIns) 
                                               VALUES (@acKey,@anNo,@acLnkKey,@acType,@anLnkNo,@anFieldNA,@anFieldNB,@anUserChg,@anUserIns)";
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acKey", travelOrderAcKey));
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anNo", SqlDbType.Int) { Value = 0 });
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acLnkKey", newAcKey));
                        // "<V" is the link type used only for value return rows in
                        // tHR_LinkTrvlCashRegItem.
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@acType", "<V"));
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anLnkNo", itemNo));
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNA", SqlDbType.Float) { Value = 0.0 });
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anFieldNB", SqlDbType.Float) { Value = 0.0 });
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserChg", userId));
                        insertLinkCmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@anUserIns", userId));
                        insertLinkCmd.ExecuteNonQuery();
                    }
                }
                
                // Writes only the tracked changes of the context; the header, item and link were
                // inserted by the commands above.
                Context.SaveChanges();

                // HasExistingValueReturn is always false here, because this method does not check
                // for earlier returns.
                return new CreateTravelOrderValueReturnResponse
                {
                    AcKey = newAcKey,
                    DocumentNumber = newAcKey,
                    Date = date,
                    Amount = amountToPay,
                    Currency = currency,
                    HasExistingValueReturn = false,
                    Message = "Value return document created successfully"
                };
            }
            finally
            {
                if (wasClosed && dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }
        }

        /// <summary>
        /// Returns true only when sitanValue is above zero and the flag is not exactly "T" under
        /// ordinal comparison. So (null, any) gives false, (0, "F") gives false, (50, "T") gives
        /// false, (50, "F") gives true and (50, null) gives true. Because the test is
        /// case-sensitive, "t" also counts as not "T".
        /// </summary>
        private bool IsTravelOrderAdvancePaymentAlreadyPaid(decimal? sitanValue, string lResult)
        {
            if (!sitanValue.HasValue)
                return false;

            if (sitanValue.Value <= 0)
                return false;

            return string.IsNullOrEmpty(lResult) || !string.Equals(lResult, "T");
        }

        /// <summary>
        /// Runs three script checks in order, each returning true as soon as its first row exists:
        /// a payout link, a cash flow entry, and a pay order. Only when all three are empty does
        /// the numeric rule apply: sitanValue must be above zero with at most 0.01 left to pay out.
        /// So 100 with 0.005 remaining gives true, and 100 with 0.02 gives false.
        /// </summary>
        private bool IsTravelOrderFinalPayoutAlreadyCompleted(string travelOrderAcKey, decimal? sitanValue, decimal remainingPayoutAmount)
        {
            // this was SP used for TravelOrdersOtherDataViaStoredProcedureController, to check before showing action of final supplement of value
            // but issue, action resided in different controllers both UI and WEBAPI.. so duplicated
            // better to encapsulate in conjunction with availability check in same manager.
            
            var linkTypeSql = SqlResourceHelper.GetResourceContent("TravelOrders.CheckHasAnyTravelOrderPayoutLink");
            var hasPayout = SpCall.WithContext(Context)
                .WithSql(linkTypeSql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<TravelOrderDeleteStatus>();
            // Any row at all counts. The content of the TravelOrderDeleteStatus row is not
            // examined.
            if (hasPayout.FirstOrDefault() is not null)
                return true;

            // validate cash flow
            // first get used payment order
            // check if PO is exists in cash flow
            var cashFlowSql = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIsCashFlow");
            var cashFlowResult = SpCall.WithContext(Context)
                .WithSql(cashFlowSql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<TravelOrderDeleteStatus>();
            
            // The cash flow check runs only when no payout link was found.
            if (cashFlowResult.FirstOrDefault() is not null)
                return true;

            var paySql = SqlResourceHelper.GetResourceContent("TravelOrders.CheckIsPayOrder");
            var payResult = SpCall.WithContext(Context)
                .WithSql(paySql)
                .WithParameter("acKey", travelOrderAcKey)
                .ExecuteScript<TravelOrderDeleteStatus>();
            // The pay order check is the last script check; once it finds nothing, the result
            // depends only on sitanValue and remainingPayoutAmount.
            if (payResult.FirstOrDefault() is not null)
                return true;
            
            //here we tried to replicate when all is paid. Not very elegant
            return sitanValue.HasValue && sitanValue.Value > 0 && remainingPayoutAmount <= 0.01m;
        }
    }
}
