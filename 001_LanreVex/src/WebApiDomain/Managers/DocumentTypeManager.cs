/*
 * Builds read-only queries over document-type rows for lookups used elsewhere in the API. Most
 * methods start from DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context), narrow it by
 * letter codes in AcSetOf, AcType, AcTypeOfDoc and flag columns such as AcIsDoc or AcEvidence, and
 * order by AcDocTypeView or AcDocType. They return an unexecuted IQueryable, so callers can
 * filter, page or materialize it further. A few methods read Context.VPaSetDocTypeSec or
 * DbEntitySet directly instead. GetList, GetTravelOrderDocumentTypes and GetMoveDocTypes combine
 * the other queries, and GetMoveDocTypes runs them and returns only the codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Holds no state of its own; Context and DbEntitySet are inherited, so every query runs
    /// against the context given to the constructor and nothing reaches the database until the
    /// caller enumerates.
    /// </summary>
    public class DocumentTypeManager : BaseManager<VPaSetDocType>, IDocumentTypeManager
    {
        public DocumentTypeManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Passes the current Context and the code straight to the helper and returns its result
        /// unchanged.
        /// </summary>
        public FPaSetDoctypeSecurity GetDocTypeSecurity(string docType)
        {
            return DocTypeSecurityHelper.GetDocTypeSecurity(Context, docType);
        }

        /// <summary>
        /// A null or empty search turns the filter into a constant true, so all rows are returned;
        /// otherwise only views whose AcDocTypeView begins with the search text are kept.
        /// </summary>
        public IQueryable<VPaSetDocType> GetAll(string search)
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => !string.IsNullOrEmpty(search) ? x.AcDocTypeView.StartsWith(search) : true)
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context).Where(x => x.AcSetOf == "Y" && x.AcType == "M")
                .OrderBy(o => o.AcDocTypeView);
        }

        /// <summary>
        /// Order matters here: filters and keyword matching come first, then Sort, and the count is
        /// taken on the sorted but unpaged query. TotalItems therefore covers every matching row,
        /// while Items holds only the page that Paginate picks.
        /// </summary>
        public PagedResult<VPaSetDocType> GetList(DocumentTypeListRequest data)
        {
            var query = DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Filter(data)
                .Where(x => !string.IsNullOrEmpty(data.Keywords)
                    ? (x.AcDocType.Contains(data.Keywords) || x.AcName.Contains(data.Keywords))
                    : true);

            if (data.Granules != null && data.Granules.Count > 0)
            {
                // The seed is false so that each granule ORs in its own condition. If Granules
                // holds values but none is "GR_TO", the expression stays false and the query
                // returns no rows at all.
                Expression<Func<VPaSetDocType, bool>> exp = f => false;

                if (data.Granules.Contains("GR_TO"))
                {
                    exp = ExpressionHelper<VPaSetDocType>.Or(exp, x => x.AcSetOf == "S");
                }

                query = query.Where(exp);
            }

            query = query.Sort(data);

            return new PagedResult<VPaSetDocType>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };
        }

        /// <summary>
        /// With getClosed false, a row whose workplace has a close date at or before now is
        /// dropped. A row with no workplace, or a workplace with no close date, is kept. With
        /// getClosed true, the close date is not checked.
        /// </summary>
        public IQueryable<VPaSetDocType> GetWholesaleDocTypes(bool getClosed = false)
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context).Include(i => i.AcWorkPlaceNavigation)
                .Where(x => x.AcSetOf == "F" && x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z")
                && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T") && (x.AcWorkPlaceNavigation != null && getClosed == false ? (x.AcWorkPlaceNavigation.AdCloseDate.HasValue ? (x.AcWorkPlaceNavigation.AdCloseDate.Value > DateTime.Now) : true) : true))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetWholesaleFiscalizeDocTypes(bool canFiscalize)
        {
            // The bool becomes the stored flag letter: true matches "T" and false matches "F".
            var fiscalDocs = canFiscalize ? "T" : "F";

            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "I" && x.AcFiscalDocs == fiscalDocs)
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetWholesalePriceChangeDocTypes()
        {
            // Accepts "I" types only when they are "M" or "Z" documents with AcIsDoc "T", but
            // accepts every "M" type whatever its other flags are.
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context).Include(i => i.AcWorkPlaceNavigation)
                .Where(x => x.AcSetOf == "F" && ((x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && x.AcIsDoc == "T") || x.AcType == "M"))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetDocTypesForOrderNewDocument()
        {
            // The "E" branch has no checks on doc type or RMA flags, while the "P" and "I"
            // branches both need AcDocType other than "A" and both RMA flags set to "F".
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc != "A" && ((x.AcType == "P" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F")
                || x.AcType == "E" || (x.AcType == "I" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F")))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetReceivedBillsDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "P" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T"))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetBillsDocumentTypes(string search)
        {
            // Both branches keep AcSetOf "F" and AcType "M"; a non-empty search also requires
            // AcDocTypeView to begin with it.
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => !string.IsNullOrEmpty(search) ? x.AcDocTypeView.StartsWith(search) && x.AcSetOf == "F" && x.AcType == "M"
                    : x.AcSetOf == "F" && x.AcType == "M")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetPriceChangeDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "C")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetInventoryDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "N")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetStockDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType != "O")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetWarehouseTransferDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "E")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetWorkOrdersDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "D")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetCashReceiptOrExpenditureDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "B")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetCreateCommissionApplicationDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcType == "I" && x.AcIsDoc == "T")
                .OrderBy(o => o.AcDocTypeView);
        }

        /// <summary>
        /// Reads VPaSetDocTypeSec directly rather than through the helper, and returns that view
        /// type instead of VPaSetDocType.
        /// </summary>
        public IQueryable<VPaSetDocTypeSec> GetCommissionApplicationFromDocumentTypes()
        {
            return Context.VPaSetDocTypeSec
               .Where(x => x.AcSetOf == "F" && x.AcEvidence == "F" && (x.AcType == "I" || x.AcType == "M"))
               .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocTypeSec> GetDeptStructuresDocumentTypes()
        {
            return Context.VPaSetDocTypeSec
                .Where(x => x.AcSetOf == "K" && x.AcEvidence == "F")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocTypeSec> GetObsoleteStockDocumentTypes()
        {
            // Unlike most lookups here, this one is ordered by the code AcDocType instead of
            // AcDocTypeView.
            return Context.VPaSetDocTypeSec
                .Where(x => x.AcSetOf == "F" && x.AcEvidence == "F")
                .OrderBy(o => o.AcDocType);
        }

        public IQueryable<VPaSetDocType> GetTradeRecordsDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => (x.AcSetOf == "F" || x.AcSetOf == "C") && x.AcType != "N")
                .OrderBy(o => o.AcDocType);
        }

        public IQueryable<VPaSetDocType> GetPackagingReportDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcEvidence == "F" && (x.AcSetOf == "F" && (x.AcType == "I" || x.AcType == "M" || x.AcType == "P" || x.AcType == "N") || x.AcSetOf == "C" && x.AcType == "I" && x.AcTypeOfDoc == "T" || x.AcSetOf == "U"))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetIssuingAdvancePaymentDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "P")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetReceivingAdvancePaymentDocumentTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetCashRegisterDocumentTypes(bool ignoreRegistered)
        {
            // When ignoreRegistered is true, the workplace checks are skipped. Otherwise the row
            // needs a workplace with a non-empty AcWorkPlace, a registration time that is not in
            // the future, and a close date that is either missing or later than now.
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Include(th => th.AcWorkPlaceNavigation).Include(th => th.AcReceiverNavigation)
                .Where(x => x.AcSetOf == "F" && x.AcType == "M" && (ignoreRegistered || ((x.AcWorkPlaceNavigation != null && !string.IsNullOrEmpty(x.AcWorkPlaceNavigation.AcWorkPlace) && x.AcWorkPlaceNavigation.AdRegTime.HasValue && x.AcWorkPlaceNavigation.AdRegTime.Value <= DateTime.Now && (!x.AcWorkPlaceNavigation.AdCloseDate.HasValue || x.AcWorkPlaceNavigation.AdCloseDate.Value > DateTime.Now)))))
                .OrderBy(x => x.AcDocType);
        }

        public IQueryable<VPaSetDocType> GetWorkflowDocTypes()
        {
            // Every "N" set row is kept. From the "F" set, "E" types are kept as they are, while
            // "P" and "I" types need both RMA flags set to "F", and "P" also needs AcDocType other
            // than "A".
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "N" || (x.AcSetOf == "F" && ((x.AcType == "P" && x.AcDocType != "A" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F")
                || x.AcType == "E" || (x.AcType == "I" && x.AcIsBuyerRma == "F" && x.AcIsSupplRma == "F"))))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetBuyerOrdersDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "N" && x.AcType == "P")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetSupplierOrdersDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "N" && x.AcType == "I")
                .OrderBy(o => o.AcDocTypeView);
        }

        /// <summary>
        /// Returns the requested type if it can be found. Otherwise it falls back to the first "S"
        /// set row ordered by AcDocType, because the empty type argument skips the type filter. It
        /// returns null only when neither lookup finds a row.
        /// </summary>
        public VPaSetDocType GetTravelOrderDocumentTypes(string docType)
        {
            var result = GetDocumentTypeById(docType);

            if (result == null)
            {
                var all = GetDocumentTypes("S", "");
                if (all == null || !all.Any())
                {
                    return null;
                }

                result = all.FirstOrDefault();
            }

            return result;
        }

        public VPaSetDocType GetDocumentTypeById(string docType)
        {
            // SingleOrDefault returns null when no row matches, but throws if more than one row
            // has the same AcDocType.
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Include(i => i.AcWorkPlaceNavigation).Include(i => i.AcReceiverNavigation)
                .SingleOrDefault(x => x.AcDocType == docType);
        }

        /// <summary>
        /// A null or empty setOf or type drops that condition, so GetDocumentTypes("", "") returns
        /// every row from the helper, with workplace and receiver loaded.
        /// </summary>
        public IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type)
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Include(th => th.AcWorkPlaceNavigation).Include(th => th.AcReceiverNavigation)
                .Where(x => (string.IsNullOrEmpty(setOf) || x.AcSetOf == setOf) && (string.IsNullOrEmpty(type) || x.AcType == type))
                .OrderBy(o => o.AcDocType);
        }

        /// <summary>
        /// Unlike the two-argument overload, empty arguments are compared as they are, so an empty
        /// setOf matches only rows whose AcSetOf is empty.
        /// </summary>
        public IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type1, string type2)
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == setOf && (x.AcType == type1 || x.AcType == type2))
                .OrderBy(o => o.AcDocType);
        }

        /// <summary>
        /// The author string chooses which queries to run. Any value not listed falls through to
        /// bills plus fiscal wholesale types. wholesaleFisc is only read for "PrometIzd". Each
        /// source is run with ToList, so merging, sorting and projecting happen in memory.
        /// </summary>
        public List<string> GetMoveDocTypes(string author, bool wholesaleFisc = false)
        {
            var data = new List<VPaSetDocType>();
            if (author == "PrometPOS")
            {
                data = GetBillsDocumentTypes(null).ToList();
            }
            else if (author == "PrometIzd")
            {
                if (wholesaleFisc)
                {
                    // GetWholesaleDocTypes is called with its default getClosed false, so types
                    // whose workplace is already closed are left out of every branch that uses it.
                    data = GetWholesaleDocTypes().Where(x => x.AcFiscalDocs == "T").ToList();
                }
                else
                {
                    data = GetWholesaleDocTypes().ToList();
                }
            }
            else if (author == "PrometPre")
            {
                data = GetReceivedBillsDocTypes().ToList();
            }
            else if (author == "POSAndWholesale")
            {
                data = GetBillsDocumentTypes(null).ToList();
                data.AddRange(GetWholesaleDocTypes().ToList());
                data.AddRange(GetReceivingAdvancePaymentDocumentTypes().ToList());
            }
            else if (author == "TradeRecords")
            {
                data = GetTradeRecordsDocumentTypes().ToList();
            }
            else
            {
                data = GetBillsDocumentTypes(null).ToList();
                data.AddRange(GetWholesaleDocTypes().Where(x => x.AcFiscalDocs == "T").ToList());
            }

            // Only the codes are returned, sorted by AcDocType across all merged sources, so the
            // list does not keep the order in which the sources were added.
            return data.OrderBy(o => o.AcDocType)?.Select(s => s.AcDocType)?.ToList();
        }

        public IQueryable<VPaSetDocType> GetIssuedInvoicesBillingDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcEvidence == "F" && (x.AcSetOf == "F" && (x.AcType == "I" || x.AcType == "M") || x.AcSetOf == "C" && x.AcType == "I" && x.AcTypeOfDoc == "T"))
                .OrderBy(o => o.AcDocType);
        }

        public List<DocTypeFilterData> GetFilterDropdownData()
        {
            // Reads DbEntitySet directly and does not go through the helper, and it has no
            // ordering. DocName joins view and name, for example view "IR" and name "Invoice" give
            // "IR - Invoice".
            return DbEntitySet.Where(q => q.AcSetOf == "S").Select(q => new DocTypeFilterData { DocType = q.AcDocType, DocName = q.AcDocTypeView + " - " + q.AcName }).ToList();
        }

        public IQueryable<VPaSetDocType> GetKEPDocTypes()
        {
            // Keeps AcEvidence "F" rows from sets F, G and C, never with TypeOfDoc "A". From those
            // it drops "C" rows that are "Z" documents or "I"-typed "M" documents, and it drops
            // "F" rows of type "N".
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcEvidence == "F"
                && ((x.AcSetOf == "F" || x.AcSetOf == "G" || x.AcSetOf == "C")
                && !(x.AcSetOf == "C" && (x.AcTypeOfDoc == "Z" || x.AcType == "I" && x.AcTypeOfDoc == "M")) && !(x.AcSetOf == "F" && x.AcType == "N")
                && x.AcTypeOfDoc != "A"))
                .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> DocTypeNegProcurement()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
               .Where(x => x.AcSetOf == "F" && x.AcType == "I")
               .OrderBy(o => o.AcDocTypeView);
        }

        public IQueryable<VPaSetDocType> GetBalanceDocTypes()
        {
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcEvidence == "F" && x.AcSetOf == "K")
                .OrderBy(o => o.AcDocTypeView);
        }

        public IEnumerable<VPaSetDocType> DocTypeTipFiscalization()
        {
            // Filters on a flag of the related SetDocTypeDeNavigation row and sorts by code, then
            // by view. The result is returned as IEnumerable but is still unexecuted.
            return DocTypeSecurityHelper.GetAuthorizedDocTypeSecurity(Context)
                .Where(x => x.AcSetOf == "B" && x.AcType == "P" && x.SetDocTypeDeNavigation.AcCashRegIsTip == "T")
                .OrderBy(o => o.AcDocType).ThenBy(tb => tb.AcDocTypeView);
        }
    }
}
