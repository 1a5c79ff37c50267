/*
 * Declares the client contract for reading and changing document types through the Pantheon API.
 * Every member is asynchronous and takes a token string as its first argument, so the caller must
 * hold a token before making any call. Most members return lists of DocumentType narrowed to one
 * business area, such as wholesale, bills, orders, stock, travel orders or advance payments. The
 * remaining members return single records, a paged result, lookup items for dropdowns, fiscal
 * device data, or boolean checks.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocumentTypeClient
    {
        Task<List<DocumentType>> GetDocumentTypeAsync(string token);
        Task<List<DocumentType>> GetAll(string token, string search);
        /// <summary>
        /// Only paged member here; filtering and paging come from DocumentTypeListRequest and the
        /// result arrives as a PagedResult rather than a full list.
        /// </summary>
        Task<PagedResult<DocumentType>> GetListAsync(string token, DocumentTypeListRequest data);
        /// <summary>
        /// The getClosed flag is passed through to decide which wholesale document types come back.
        /// </summary>
        Task<List<DocumentType>> GetWholesaleDocTypes(string token, bool getClosed);
        Task<List<DocumentType>> GetWholesaleFiscalizeDocTypes(string token, bool canFiscalize);
        Task<List<DocumentType>> GetWholesalePriceChangeTypes(string token); 
        Task<List<DocumentType>> GetBillsDocTypes(string token, string search);
        /// <summary>
        /// Despite the document-type name, this returns CashRegisterDevice entries rather than
        /// DocumentType records.
        /// </summary>
        Task<List<CashRegisterDevice>> GetCashRegisterDocumentTypes(string token);
        /// <summary>
        /// A single device is looked up by the docType string, the same key used by
        /// GetDocumentTypeById.
        /// </summary>
        Task<CashRegisterDevice> GetCashRegisterDeviceById(string token, string docType);
        Task<DocumentType> GetDocumentTypeById(string token, string docType);
        /// <summary>
        /// The three flags zbirno, interno and dokument all travel with the request to select
        /// received-bill document types.
        /// </summary>
        Task<List<DocumentType>> GetReceivedBillsDocTypes(string token, bool zbirno, bool interno, bool dokument);
        Task<List<DocumentType>> GetOrderBuyersDocTypes(string token);
        Task<List<DocumentType>> GetOrderSuppliersDocTypes(string token);
        Task<bool> HasFiscalizedInvoices(string token, string docType);
        /// <summary>
        /// Create and Update both take a DocumentTypeCreate and report the outcome only as a bool,
        /// so no updated record comes back.
        /// </summary>
        Task<bool> Create(string token, DocumentTypeCreate docType);
        Task<bool> Update(string token, DocumentTypeCreate docType);
        Task<List<DocumentType>> GetPriceChangeDocTypes(string token);
        /// <summary>
        /// Checks the docType, fiscalWorkplace and device combination and returns a bool rather
        /// than the conflicting record.
        /// </summary>
        Task<bool> CheckFiscalWorkplaceDuplicate(string token, string docType, string fiscalWorkplace, string device);
        Task<List<DocumentType>> GetInventoryDocTypes(string token);
        Task<List<DocumentType>> GetDocTypesForOrderNewDocument(string token);
        /// <summary>
        /// These four fiscal printer calls all take docType and machineName, so results depend on
        /// both the document type and the named machine.
        /// </summary>
        Task<List<PaPaymentMethod>> GetDocTypeFiscalPrinterValidPaymentMethods(string token, string docType, string machineName);
        Task<List<PaTax>> GetDocTypeFiscalPrinterValidTax(string token, string docType, string machineName);
        Task<List<PaMeasurementUnit>> GetDocTypeFiscalPrinterValidMeasurementUnits(string token, string docType, string machineName);
        Task<PaFiscDevice> GetDocTypeDefaultFiscalDevice(string token, string docType, string machineName);
        Task<List<DocumentType>> GetStockDocTypes(string token);
        Task<List<DocumentType>> GetWarehouseTransferDocTypes(string token);
        Task<List<DocumentType>> GetWorkOrdersDocTypes(string token);
        Task<List<DocumentType>> GetCashReceiptOrExpenditureDocTypes(string token);
        Task<List<DocumentType>> GetCreateCommissionApplicationDocTypes(string token);
        Task<List<DocumentType>> GetCommissionApplicationFromDocTypes(string token);
        Task<List<DocumentType>> GetReceivingAdvancePaymentDocumentTypes(string token);
        Task<List<DocumentType>> GetIssuingAdvancePaymentDocumentTypes(string token);
        Task<List<DocumentType>> GetIssuedInvoicesBillingDocTypes(string token);
        Task<List<DocumentType>> GetTradeRecordsDocumentTypes(string token);
        Task<List<DocumentType>> GetWorkflowDocTypes(string token); 
        Task<bool> CheckFiscConnection(string token, string docType);
        Task<List<DocumentType>> GetKEPDocTypes(string token);
        Task<List<DocumentType>> GetDocTypeNegProcurement(string token);
        Task<List<DocumentType>> GetBalanceDocTypes(string token);
        Task<bool> DocTypeHasFiscalDocs(string token, string docType);
        Task<List<LookupItemResponse>> GetTravelOrdersAuthDocumentTypes(string token, string searchTerm);
        Task<List<DocTypeSecurityModel>> GetAuthDocumentTypes(string token);
        Task<List<DocumentType>> GetTravelOrdersDocTypes(string token);
        Task<List<DocumentType>> GetTipFiscalizationDocType(string token);
        /// <summary>
        /// Returns Select2Response items; setOf and type narrow the values alongside searchTerm.
        /// </summary>
        Task<IEnumerable<Select2Response>> DocumentTypeDropDownValues(string token, string setOf, string type, string searchTerm);
        /// <summary>
        /// The searchTerm parameter is optional, so callers can omit it.
        /// </summary>
        Task<IEnumerable<Select2Response>> GetDocumentTypeLookupItems(string token, string searchTerm = "");
        Task<IEnumerable<LookupItemResponse>> POSDocumentTypeDropdownValues(string token, string searchTerm);
        Task<List<DocumentType>> GetDocTypeProd(string token);
        Task<List<DocumentType>> GetInventoryFixedAssetsDocTypes(string token);
        /// <summary>
        /// Removal takes a GetByIdRequest and returns a DeleteResponse instead of a bool.
        /// </summary>
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
        /// <summary>
        /// Copies status from docTypeFrom to docTypeTo; overlap is passed through as a flag and
        /// only a bool comes back.
        /// </summary>
        Task<bool> CopyStatus(string token, string docTypeFrom, string docTypeTo, bool overlap);
        Task<List<DocumentType>> GetPayOrderDocumentTypes(string token);
        /// <summary>
        /// Returns SetDocTypeLookup items rather than DocumentType records.
        /// </summary>
        Task<List<SetDocTypeLookup>> FindCommodityPackages(string token, string search);
        Task<string> GetAcIdentByDocType(string token, string docType);
        Task<List<DocumentType>> GetPerformedTasksDocTypes(string token);
    }
}
