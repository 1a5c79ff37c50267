/*
 * Searches, reports on and maintains cash register documents (THeCashReg headers with their
 * items). Most reads load SQL text from named resources through SqlResourceHelper and run it with
 * SpCall on the shared Context. The rows then go through LINQ filtering, a join against the
 * document types from IDocumentTypeManager, sorting and paging. Add and Update only stage changes
 * on DbEntitySet and call no save themselves. UpdateValue recomputes a header's paid total from
 * its loaded items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using Newtonsoft.Json;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Both searches are limited to documents whose type is among those that the document type
    /// manager returns for the codes B, P and I.
    /// </summary>
    public class CashRegisterManager : BaseManager<THeCashReg>, ICashRegisterManager
    {
        private readonly IDocumentTypeManager _documentTypeManager;

        public CashRegisterManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager) : base(context)
        {
            _documentTypeManager = documentTypeManager;
        }

        /// <summary>
        /// Mutates the passed search: both dates are cut to midnight, and with no sort column the
        /// sort defaults to Date descending. TotalItems, the sums and the currency are computed
        /// over the whole filtered set before paging, so they describe every matching row, not only
        /// the returned page.
        /// </summary>
        public PagedResult<CashRegisterResponse> GetPagedResults(CashRegisterSearch search, int userId)
        {
            search.DateFrom = search.DateFrom.Date;
            search.DateTo = search.DateTo.Date;

            // Numeric form of the keywords, used only for prefix matching against Paid; when it is
            // empty, the amount test is skipped.
            var keywordsNumber = search.Keywords.ToNumberFormat();
            // Comma-separated values become exact-match lists, e.g. PaymentMethod "01,03" matches
            // rows whose PaymentMethodId is "01" or "03"; parts are not trimmed.
            var paymentMethods = string.IsNullOrEmpty(search.PaymentMethod) ? new List<string>() : search.PaymentMethod.Split(',').ToList();
            var docTypes = string.IsNullOrEmpty(search.DocumentType) ? new List<string>() : search.DocumentType.Split(',').ToList();

            if (string.IsNullOrEmpty(search.SortColumn))
            {
                search.SortColumn = nameof(CashRegisterResponse.Date);
                search.SortOrder = PagingExtensions.SortOrderDesc;
            }

            // Only the two status flags reach the SQL; every other criterion is applied afterwards
            // to the returned rows.
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetDocuments");
            // A row passes the keyword test if any of these holds: a text column contains the
            // keywords, the date formatted with search.DateFormat contains them, StatusText starts
            // with them, or the formatted Paid starts with keywordsNumber. The join drops rows
            // whose DocumentType is not among the allowed types. Filter and Sort then apply the
            // search's generic criteria.
            var result = SpCall.WithContext(Context).WithSql(sql)
                              .WithParameter("StatusConfirmed", search.StatusConfirmed)
                              .WithParameter("StatusNotConfirmed", search.StatusNotConfirmed)
                              .ExecuteScript<CashRegisterResponse>()
                              .Where(q => (!search.OnlyMyDocuments || q.ClerkId == userId)
                                          && (string.IsNullOrEmpty(search.SubjectId) || q.SubjectId == search.SubjectId)
                                          && (string.IsNullOrEmpty(search.PaymentMethod) || paymentMethods.Contains(q.PaymentMethodId))
                                          && (string.IsNullOrEmpty(search.DocumentType) || docTypes.Contains(q.DocumentType))
                                          && (string.IsNullOrEmpty(search.Currency) || q.Currency == search.Currency)
                                          && (string.IsNullOrEmpty(search.Keywords) ||
                                              q.AcKeyView.Contains(search.Keywords) ||
                                              q.Date != null && q.Date.Value.ToString(search.DateFormat).Contains(search.Keywords) ||
                                              q.SubjectId != null && q.SubjectId.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                              q.SubjectId != null && q.SubjectId.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                              q.DocumentNumber != null && q.DocumentNumber.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                              q.PaymentMethod != null && q.PaymentMethod.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                              q.StatusText != null && q.StatusText.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                              !string.IsNullOrEmpty(keywordsNumber) && q.Paid.ToStringNumber().StartsWith(keywordsNumber)))
                              .Join(_documentTypeManager.GetDocumentTypes("B", "P", "I"), document => document.DocumentType, docType => docType.AcDocType, (document, docType) => document)
                              .Filter(search)
                              .Sort(search);

            // Reorders by date descending and keeps ten rows, replacing the earlier Sort. The date
            // selections below then narrow those ten, so combining this with SelectToday can
            // return fewer than ten.
            if (search.SelectLastTen)
            {
                result = result
                    .OrderByDescending(o => o.Date)
                    .Take(10);
            }

            // Each Select flag adds its own condition, so several flags set together intersect.
            if (search.SelectToday)
            {
                var today = DateTime.Now.Date;
                result = result.Where(q => q.Date == today);
            }

            if (search.SelectLastMonth)
            {
                result = result.Where(q => q.Date >= DateTime.Now.AddMonths(-1));
            }

            if (search.SelectLastQuarter)
            {
                result = result.Where(q => q.Date >= DateTime.Now.AddMonths(-3));
            }

            if (search.SelectCustom)
            {
                // The upper bound is the next midnight and exclusive, so the whole DateTo day is
                // included, e.g. DateTo 5 March keeps dates before 6 March 00:00.
                var dateTo = search.DateTo.Date.AddDays(1);
                result = result.Where(q => search.DateFrom <= q.Date && q.Date < dateTo);
            }

            decimal receiptsSum = result.Where(q => q.Type == "P").Sum(q => q.Value);
            decimal expendituresSum = result.Where(q => q.Type == "I").Sum(q => q.Value);

            // A currency is reported only when all matching rows share one; mixed currencies or no
            // rows yield an empty string.
            var currencies = result.Select(q => q.Currency).Distinct().ToList();
            var currency = currencies.Count == 1 ? currencies.FirstOrDefault() : string.Empty;


            // SumVat carries the receipts total and SumWithVat the expenditures total.
            var pagedResult = new PagedResult<CashRegisterResponse>()
            {
                TotalItems = result.Count(),
                Sum = receiptsSum - expendituresSum,
                SumVat = receiptsSum,
                SumWithVat = expendituresSum,
                Currency = currency,
                Items = result.Paginate(search).ToList()
            };

            return pagedResult;

        }

        /// <summary>
        /// Uses the payment-method report SQL, or the subject report SQL when DDW is 2, with
        /// subject, document type and date range as parameters. Keyword matching runs on the mapped
        /// report rows. Totals go into OtherDataJson as serialized JSON, and sorting happens only
        /// after counting.
        /// </summary>
        public PagedResult<CashReportResponse> GetReportPagedResults(CashRegisterSearch search, int userId)
        {
            var keywordsNumber = search.Keywords.ToNumberFormat();

            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportPaymentMethod");

            if (search.DDW == 2)
            {
                sql = SqlResourceHelper.GetResourceContent("CashRegister.GetCashReportSubject");
            }

            // A DocumentType longer than one character gets its last character appended once more
            // before it is sent as DocType, e.g. "PI" becomes "PII". Null, empty or
            // single-character values pass unchanged.
            if (search?.DocumentType?.Length > 1)
            {
                search.DocumentType = search.DocumentType + search.DocumentType?.Last();
            }

            // Each report row is joined to its THeCashReg header by acKey so the header's document
            // type can be checked against the allowed types; only the report item survives the
            // joins. Keywords match the label and currency as substrings, and receipt, expenditure
            // and their difference as number prefixes.
            var result = SpCall.WithContext(Context).WithSql(sql)
                     .WithParameter("SubjectId", search.SubjectId.DefaultIfEmpty(string.Empty))
                     .WithParameter("DocType", search.DocumentType)
                     .WithParameter("DateFrom", search.DateFrom.Date)
                     .WithParameter("DateTo", search.DateTo.Date)
                     .ExecuteScript<CashReportDb>().
                     Join(Context.THeCashReg, item => item.acKey, cashReg => cashReg.Ackey, (item, cashReg) => new {CashReg = cashReg, Item = item})
                     .Join(_documentTypeManager.GetDocumentTypes("B", "P", "I"), row => row.CashReg.Acdoctype, docType => docType.AcDocType, (row, docType) => row.Item)
                     .ToReportResponseModels(search.DDW)
                     .Where(q => string.IsNullOrEmpty(search.Keywords) ||
                                 !string.IsNullOrEmpty(q.SubjectOrPaymentMethod) &&
                                 q.SubjectOrPaymentMethod.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                 !string.IsNullOrEmpty(q.Currency) && q.Currency.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase) ||
                                 !string.IsNullOrEmpty(keywordsNumber) && q.Prejemek.ToStringNumber().StartsWith(keywordsNumber) ||
                                 !string.IsNullOrEmpty(keywordsNumber) && q.Izdatek.ToStringNumber().StartsWith(keywordsNumber) ||
                                 !string.IsNullOrEmpty(keywordsNumber) && (q.Prejemek - q.Izdatek).ToStringNumber().StartsWith(keywordsNumber)
                     );

            // Count and totals are taken from the filtered but unpaged rows.
            var pagedResults = new PagedResult<CashReportResponse>()
            {
                TotalItems = result.Count(),
                OtherDataJson = JsonConvert.SerializeObject(GetTotals(result)),
                Items = result.Sort(search).Paginate(search).ToList()
            };

            return pagedResults;
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public CashRegDocument GetByAcKey(string acKey)
        {
            var document = GetEntityByAcKey(acKey);
            if (document == null)
            {
                return null;
            }
            return document.ToDocumentModel();
        }

        /// <summary>
        /// Loads the header with its clerk and payment method, then reloads the items by key
        /// together with each item's payment method, replacing the collection loaded by the first
        /// Include. Returns null when no header has the key.
        /// </summary>
        public THeCashReg GetEntityByAcKey(string acKey)
        {
            var item = DbEntitySet
                 .Include(q => q.THeCashRegItem)
                 .Include(q => q.AnclerkNavigation)
                 .Include(q => q.AcpaymethodNavigation)
                 .FirstOrDefault(q => q.Ackey == acKey);

            if (item != null)
            {
                item.THeCashRegItem = Context.THeCashRegItem.Include(q => q.AcPayMethodNavigation).Where(q => q.AcKey == acKey).ToList();
            }

            return item;
        }

        /// <summary>
        /// The key comes from GetNewAcKey using the document type and date, falling back to the
        /// default DateTime when the date is missing. Fields fixed at creation are set here once.
        /// The private Update then copies the editable fields, so Add and Update write them the
        /// same way.
        /// </summary>
        public THeCashReg Add(CashRegDocument document, int userId)
        {
            var cashReg = new THeCashReg
            {
                Ackey = GetNewAcKey(document.DocumentType, document.Date?.Date ?? default(DateTime), "tHE_CashReg"),
                Acdoctype = document.DocumentType,
                Acdept = string.Empty,
                AnDocNo = 0,
                Anrefund = 0,
                Actype = document.Type,
                Anuserins = userId,
                Adtimeins = DateTime.Now
            };

            Update(cashReg, document, userId);

            DbEntitySet.Add(cashReg);

            return cashReg;
        }

        /// <summary>
        /// Finds the header by document.AcKey and reapplies the editable fields through the private
        /// Update before marking it modified.
        /// </summary>
        public void Update(CashRegDocument document, int userId)
        {
            var cashReg = DbEntitySet.FirstOrDefault(q => q.Ackey == document.AcKey);

            Update(cashReg, document, userId);

            DbEntitySet.Update(cashReg);
        }

        /// <summary>
        /// Does nothing when the key is unknown.
        /// </summary>
        public void UpdateValue(string acKey, int exceptQid, int userId)
        {
            var item = GetEntityByAcKey(acKey);

            if (item == null)
            {
                return;
            }

            UpdateValue(item, exceptQid, userId);
        }

        /// <summary>
        /// Anpaid becomes the sum of item amounts, skipping the item whose AnQid equals exceptQid.
        /// For example, items 1, 2 and 3 with amounts 10, 20 and 30 and exceptQid 2 give 40; an id
        /// that no item has sums all items. THeCashRegItem must already be loaded, as
        /// GetEntityByAcKey does.
        /// </summary>
        public void UpdateValue(THeCashReg cashReg, int exceptQid, int userId)
        {
            cashReg.Anpaid = cashReg.THeCashRegItem.Where(q => q.AnQid != exceptQid).Select(q => q.AnAmount).ToList().Sum();
            cashReg.Anuserchg = userId;
            cashReg.Adtimechg = DateTime.Now;
        }

        /// <summary>
        /// Returns the AcKey of the first row from the linked-items query, or null when the query
        /// returns none.
        /// </summary>
        public string GetLinkedAcKey(string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetTotalLinkedItems");

            AcKeyResult result = SpCall.WithContext(Context).WithSql(sql)
                                          .WithParameter("AcKey", acKey).Execute<AcKeyResult>().FirstOrDefault();
            return result?.AcKey;
        }

        /// <summary>
        /// The delete is carried out by the SQL resource; the returned rows are not read here.
        /// </summary>
        public void Delete(string acKey, int userId)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.DeleteCashReg");

            SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("AcKey", acKey)
                .WithParameter("UserId", userId)
                .Execute<TotalItemsResult>();
        }

        /// <summary>
        /// Passes acLnkKey as the AcKeyView parameter together with the type.
        /// </summary>
        public void DeleteBPBI(string acKey, string acLnkKey, string type)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.DeleteCashRegBPBI");

            SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("AcKey", acKey)
                .WithParameter("AcKeyView", acLnkKey)
                .WithParameter("Type", type)
                .Execute<TotalItemsResult>();
        }

        /// <summary>
        /// Maps each row to a lookup pair of key and display text.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPaymentMethods()
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetPaymentMethods");

            return SpCall.WithContext(Context).WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// Text inputs are trimmed; a null subject or document becomes an empty string, while a
        /// null note stays null. Every call clears the lock to "F", sets the clerk and change user
        /// to userId, stamps the change time, and takes AnDocYear from the date, or 0 when there is
        /// none.
        /// </summary>
        private void Update(THeCashReg cashReg, CashRegDocument document, int userId)
        {
            cashReg.Addate = document.Date?.Date;
            cashReg.Acsubject = document.SubjectId ?? string.Empty;
            cashReg.Acpaymethod = document.PaymentMethodId;
            cashReg.Anclerk = userId;
            cashReg.Acdoc1 = document.Doc1?.Trim() ?? string.Empty;
            cashReg.Acdoc2 = document.Doc2?.Trim() ?? string.Empty;
            cashReg.Addatedoc1 = document.DateDoc1;
            cashReg.Addatedoc2 = document.DateDoc2;
            cashReg.Anuserchg = userId;
            cashReg.Adtimechg = DateTime.Now;
            cashReg.Acnote = document.Note?.Trim();
            cashReg.AcLocked = "F";
            cashReg.AcStatus = document.Status;
            cashReg.AnDocYear = document.Date?.Date.Year ?? 0;
            cashReg.Accurrency = document.Currency;
        }

        /// <summary>
        /// Type "I" selects the out-receipt SQL; any other value selects the in-receipt SQL.
        /// Filtering is a case-insensitive prefix match on acCashReceipt, and an empty searchTerm
        /// keeps all rows.
        /// </summary>
        public IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm)
        {
            var sql = SqlResourceHelper.GetResourceContent("CashRegister.GetInCashReceipts");

            if (type == "I")
            {
                sql = SqlResourceHelper.GetResourceContent("CashRegister.GetOutCashReceipts");
            }

            var items = SpCall.WithContext(Context).WithSql(sql)
                .Execute<THeSetCashReceipt>().Where(s =>
                    string.IsNullOrEmpty(searchTerm) || s.acCashReceipt.ToLower().StartsWith(searchTerm.ToLower()));

            return items.ToResponseModels();
        }

        /// <summary>
        /// Passes the raw connection, table, key column, current key, document type column and
        /// value, and direction to NavigationHelper, which returns the neighbouring key.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            return NavigationHelper.DocumentKeySelect(Context.Database.GetDbConnection(), "THe_CashReg", "acKey", acKey, "acDocType", docType, isPrevious);
        }

        /// <summary>
        /// Runs a separate aggregate for each total. Currency is the first non-empty currency
        /// found, even if rows differ, or null when no row has one.
        /// </summary>
        private CashTransactionsReportTotals GetTotals(IQueryable<CashReportResponse> query)
        {
            var totals = new CashTransactionsReportTotals
            {
                ReceiptSum = query.Sum(q => q.Prejemek),
                ExpenditureSum = query.Sum(q => q.Izdatek),
                TotalSum = query.Sum(q => q.Prejemek - q.Izdatek),
                Currency = query.FirstOrDefault(q => !string.IsNullOrEmpty(q.Currency))?.Currency
            };
            return totals;
        }
    }
}
