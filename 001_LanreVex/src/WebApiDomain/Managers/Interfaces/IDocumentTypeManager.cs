using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Document type views for the many document families.
    /// </summary>
    public interface IDocumentTypeManager
    {
        IQueryable<VPaSetDocType> GetAll(string search);
        IQueryable<VPaSetDocType> GetDocumentTypes();

        /// <summary>
        /// Get DocTypes - Ref 5334
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        PagedResult<VPaSetDocType> GetList(DocumentTypeListRequest data);
        /// <summary>
        /// Gets wholesale document types user has rights to.
        /// </summary>
        /// <param name="getClosed">Will select wholesale doctypes which are closed</param>
        /// <returns></returns>
        IQueryable<VPaSetDocType> GetWholesaleDocTypes(bool getClosed = false);

        /// <summary>
        ///     Gets document types depending on fiscalize rights!
        /// </summary>
        IQueryable<VPaSetDocType> GetWholesaleFiscalizeDocTypes(bool canFiscalize);

        /// <summary>
        /// Gets wholesale price update document types user has rights to.
        /// </summary>
        IQueryable<VPaSetDocType> GetWholesalePriceChangeDocTypes();

        IQueryable<VPaSetDocType> GetBillsDocumentTypes(string search);

        /// <summary>
        /// ignoreRegistered widens the result past the registered types.
        /// </summary>
        IQueryable<VPaSetDocType> GetCashRegisterDocumentTypes(bool ignoreRegistered);

        IQueryable<VPaSetDocType> GetBuyerOrdersDocTypes();

        IQueryable<VPaSetDocType> GetSupplierOrdersDocTypes();

        IQueryable<VPaSetDocType> GetTradeRecordsDocumentTypes();

        VPaSetDocType GetDocumentTypeById(string docType);

        IQueryable<VPaSetDocType> GetReceivedBillsDocTypes();

        /// <summary>
        /// Filters by a set of items and one type; the overload below accepts two types.
        /// </summary>
        IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type);
        
        IQueryable<VPaSetDocType> GetPriceChangeDocumentTypes();

        IQueryable<VPaSetDocType> GetInventoryDocumentTypes();

        IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type1, string type2);

        /// <summary>
        /// With wholesaleFisc set, the fiscalized wholesale move types are listed.
        /// </summary>
        List<string> GetMoveDocTypes(string author, bool wholesaleFisc = false);

        IQueryable<VPaSetDocType> GetDocTypesForOrderNewDocument();

        IQueryable<VPaSetDocType> GetStockDocumentTypes();

        IQueryable<VPaSetDocType> GetWarehouseTransferDocumentTypes();

        IQueryable<VPaSetDocType> GetWorkOrdersDocumentTypes();

        IQueryable<VPaSetDocType> GetCashReceiptOrExpenditureDocTypes();

        IQueryable<VPaSetDocType> GetCreateCommissionApplicationDocumentTypes();

        /// <summary>
        /// Returns the security view rather than the plain document type view.
        /// </summary>
        IQueryable<VPaSetDocTypeSec> GetCommissionApplicationFromDocumentTypes();

        IQueryable<VPaSetDocTypeSec> GetDeptStructuresDocumentTypes();

        IQueryable<VPaSetDocType> GetPackagingReportDocumentTypes();
        IQueryable<VPaSetDocType> GetReceivingAdvancePaymentDocumentTypes();

        IQueryable<VPaSetDocType> GetIssuingAdvancePaymentDocumentTypes();


        IQueryable<VPaSetDocType> GetIssuedInvoicesBillingDocTypes();

        /// <summary>
        /// Obsolete method for working with obsolete data!
        /// </summary>
        IQueryable<VPaSetDocTypeSec> GetObsoleteStockDocumentTypes();

        /// <summary>
        /// Gets workflow document types
        /// </summary>
        /// <returns></returns>
        IQueryable<VPaSetDocType> GetWorkflowDocTypes();

        /// <summary>
        ///  Get Document Security
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        FPaSetDoctypeSecurity GetDocTypeSecurity(string docType);

        /// <summary>
        /// Gets document type filter dropdown data
        /// </summary>
        /// <returns></returns>
        List<DocTypeFilterData> GetFilterDropdownData();

        /// <summary>
        /// Gets doctypes of KEP
        /// </summary>
        /// <returns></returns>
        IQueryable<VPaSetDocType> GetKEPDocTypes();
        
        /// <summary>
        /// Document types for negative procurement.
        /// </summary>
        IQueryable<VPaSetDocType> DocTypeNegProcurement();

        IQueryable<VPaSetDocType> GetBalanceDocTypes();

        /// <summary>
        ///     Gets travel order document type
        /// </summary>
        /// <returns></returns>
        VPaSetDocType GetTravelOrderDocumentTypes(string docType);

        /// <summary>
        ///     Gets completed wholesale document types user (TIP_FISK == 1)
        /// </summary>
        IEnumerable<VPaSetDocType> DocTypeTipFiscalization();
    }
}
