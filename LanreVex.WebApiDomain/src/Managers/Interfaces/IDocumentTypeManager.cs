/*
 * Declares document type lookups, mostly as deferred IQueryable queries over VPaSetDocType, with
 * one method per area named in the method: wholesale, bills, cash registers, orders, inventory,
 * stock, travel orders, POS and others. A few return security views (VPaSetDocTypeSec,
 * FPaSetDoctypeSecurity) or SetDocTypeLookup rows. GetMoveDocTypes returns a materialized list of
 * strings instead. Many list methods take an optional search string that defaults to empty.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocumentTypeManager
    {
        IQueryable<VPaSetDocType> GetAll(string search);
        IQueryable<VPaSetDocType> GetDocumentTypes();
        IQueryable<VPaSetDocType> GetList(DocumentTypeListRequest data);
        /// <summary>
        /// getClosed defaults to false and search defaults to empty, so a call with no arguments
        /// uses both defaults.
        /// </summary>
        IQueryable<VPaSetDocType> GetWholesaleDocTypes(bool getClosed = false, string search = "");
        IQueryable<VPaSetDocType> GetWholesaleFiscalizeDocTypes(bool canFiscalize);
        IQueryable<VPaSetDocType> GetWholesalePriceChangeDocTypes();
        IQueryable<VPaSetDocType> GetBillsDocumentTypes(string? search);
        /// <summary>
        /// Takes an ignoreRegistered flag with no default, like IFiscalWorkPlaceManager.GetAll.
        /// </summary>
        IQueryable<VPaSetDocType> GetCashRegisterDocumentTypes(bool ignoreRegistered);
        IQueryable<VPaSetDocType> GetBuyerOrdersDocTypes(string search = "");
        IQueryable<VPaSetDocType> GetSupplierOrdersDocTypes(string search = "");
        IQueryable<VPaSetDocType> GetTradeRecordsDocumentTypes();
        /// <summary>
        /// Both the id and the result are nullable, so callers must handle a null type.
        /// </summary>
        VPaSetDocType? GetDocumentTypeById(string? docType);
        IQueryable<VPaSetDocType> Get();
        /// <summary>
        /// Three required bool flags come before an optional search that defaults to empty.
        /// </summary>
        IQueryable<VPaSetDocType> GetReceivedBillsDocTypes(bool zbirno, bool interno, bool dokument, string search ="");
        /// <summary>
        /// Overload of GetDocumentTypes that takes setOf and type. A parameterless overload and a
        /// two-type overload are also declared.
        /// </summary>
        IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type);
        /// <summary>
        /// Returns FPaSetDoctypeSecurity rows rather than the VPaSetDocType view, for a setOf
        /// value.
        /// </summary>
        IQueryable<FPaSetDoctypeSecurity> GetAuthDocumentTypes(string setOf);
        IQueryable<VPaSetDocType> GetPriceChangeDocumentTypes(string search = "");
        IQueryable<VPaSetDocType> GetInventoryDocumentTypes(string search = "");
        IQueryable<VPaSetDocType> GetDocumentTypes(string setOf, string type1, string type2);
        /// <summary>
        /// Returns a materialized list of type strings. wholesaleFisc defaults to false.
        /// </summary>
        List<string> GetMoveDocTypes(string author, bool wholesaleFisc = false);
        IQueryable<VPaSetDocType> GetDocTypesForOrderNewDocument();
        IQueryable<VPaSetDocType> GetStockDocumentTypes();
        IQueryable<VPaSetDocType> GetWarehouseTransferDocumentTypes(string search = "");
        IQueryable<VPaSetDocType> GetWorkOrdersDocumentTypes();
        IQueryable<VPaSetDocType> GetCashReceiptOrExpenditureDocTypes();
        IQueryable<VPaSetDocType> GetCreateCommissionApplicationDocumentTypes();
        IQueryable<VPaSetDocTypeSec> GetCommissionApplicationFromDocumentTypes();
        IQueryable<VPaSetDocTypeSec> GetDeptStructuresDocumentTypes();
        IQueryable<VPaSetDocType> GetPackagingReportDocumentTypes();
        IQueryable<VPaSetDocType> GetReceivingAdvancePaymentDocumentTypes(string search = "");
        IQueryable<VPaSetDocType> GetIssuingAdvancePaymentDocumentTypes(string search = "");
        IQueryable<VPaSetDocType> GetIssuedInvoicesBillingDocTypes();
        IQueryable<VPaSetDocTypeSec> GetObsoleteStockDocumentTypes();
        IQueryable<VPaSetDocType> GetWorkflowDocTypes();
        /// <summary>
        /// Returns a single non-nullable FPaSetDoctypeSecurity for one document type.
        /// </summary>
        FPaSetDoctypeSecurity GetDocTypeSecurity(string docType);
        IQueryable<VPaSetDocType> GetKEPDocTypes();
        IQueryable<VPaSetDocType> DocTypeNegProcurement(string search = "");
        IQueryable<VPaSetDocType> GetBalanceDocTypes();
        IQueryable<VPaSetDocType> GetTravelOrdersDocumentTypes();

        IQueryable<VPaSetDocType> GetPOSDocumentTypes(string searchTerm);
        IQueryable<VPaSetDocType> DocTypeTipFiscalization();
        IQueryable<VPaSetDocType> GetDocTypeProd();
        IQueryable<VPaSetDocType> GetInventoryFixedAssetsDocumentTypes();
        IQueryable<VPaSetDocType> GetPayOrderDocumentTypes();
        IQueryable<VPaSetDocTypeSec> GetSecByDocType(string docType);
        /// <summary>
        /// Accepts a null search and returns SetDocTypeLookup rows rather than the view.
        /// </summary>
        IQueryable<SetDocTypeLookup> FindCommodityPackages(string? search);
        IQueryable<SetDocTypeLookup> GetCommodityPackages(string docType);
        /// <summary>
        /// The write variants take a required forIdentity flag, which
        /// GetTravelOrdersDefaultDocumentTypeWrite shares.
        /// </summary>
        IQueryable<VPaSetDocType> GetDocumentTypesWrite(string setOf, string type, bool forIdentity);
        IQueryable<VPaSetDocType> GetTravelOrdersDefaultDocumentTypeWrite(string docType, bool forIdentity);
        IQueryable<VPaSetDocType> GetPerformedTasksDocTypes();
    }
}
