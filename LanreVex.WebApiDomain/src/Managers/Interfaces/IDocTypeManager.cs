/*
 * Declares reading, creating, updating and deleting document types (TPaSetDocType) and copying
 * statuses between them. It also covers fiscal settings per type: devices, workplaces, and the
 * valid payment methods, taxes and measurement units. Most members key on a document type string,
 * while the fiscal-printer validity queries key on an integer template QId.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTypeManager
    {
        IQueryable<TPaSetDocType> GetDocTypes(string? docType);
        /// <summary>
        /// Accepts a null docType and may return null.
        /// </summary>
        TRwRefPosDevice? DeviceByDocType(string? docType);
        TPaSetDocType? GetById(string id);
        /// <summary>
        /// Looks up the type by a document's AcKey rather than by the type id.
        /// </summary>
        TPaSetDocType GetByDocumentAcKey(string acKey);
        void Create(TPaSetDocType docType, int userId);
        void Update(TPaSetDocType docType, int userId);
        IQueryable<TPaSetDocType> GetDocType(string docType);
        bool HasFiscalizedInvoices(string docType);
        PayOrderSignSettings GetPayOrderSignSettings(string docType, int userId);
        bool CheckFiscalWorkplaceDuplicate(string docType, string fiscalWorkplace, string device);
        IQueryable<VHeSetPayMet> GetDocTypeFiscalPrinterValidPaymentMethods(int docTypeTemplateQId);
        IQueryable<THeSetTax> GetDocTypeFiscalPrinterValidTax(int docTypeTemplateQId);
        IQueryable<THeSetUm> GetDocTypeFiscalPrinterValidMeasurementUnits(int docTypeTemplateQId);
        IEnumerable<LookupItemResponse> GetDocTypesLookups(string docType);
        string GetDocTypeDefaultFiscalDevice(string id, string machineName);
        /// <summary>
        /// Takes a localization Code alongside the document type.
        /// </summary>
        bool CanFiscalize(string doctype, Code loc);
        LPFRConnectionData GetLPFRServer(string acDocType);
        string GetPFRAttentionUrl(string acDocType);
        bool GetExpenseNotForPaymentByDocType(string docType);
        IQueryable<TPaSetDocType> GetDocTypesBySetOfAndType(string setOf, string type);
        IQueryable<TPaSetDocType> Get();
        bool Delete(string id);
        void SetDocTypeAuthorizations(string docType);
        void CopyStatus(string docTypeFrom, string docTypeTo, int userId, bool overlap);
        /// <summary>
        /// The result is a nullable string, so callers must check for null.
        /// </summary>
        string? GetAcIdentByDocType(string docType);
    }
}
