using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using SELTATIX.Contracts.Enums.Localization;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Document type settings, fiscal device links and the checks tied to them.
    /// </summary>
    public interface IDocTypeManager
    {
        /// <summary>
        /// Document types available to the given device uid.
        /// </summary>
        IQueryable<TPaSetDocType> GetDocumentTypes(string deviceUid);
        IQueryable<TPaSetDocType> GetDocTypes(string docType);

        /// <summary>
        /// Finds the device configured for a document type.
        /// </summary>
        TRwRefPosDevice DeviceByDocType(string docType);

        TPaSetDocType GetById(string id);

        void Create(TPaSetDocType docType, int userId);

        void Update(TPaSetDocType docType, int userId);

        TPaSetDocType GetDocType(string docType);

        /// <summary>
        /// Tells whether fiscalized invoices already exist for the type.
        /// </summary>
        bool HasFiscalizedInvoices(string docType);

        PayOrderSignSettings GetPayOrderSignSettings(string docType, int userId );
        /// <summary>
        /// True when the fiscal workplace and device pairing is already used for the document type.
        /// </summary>
        bool CheckFiscalWorkplaceDuplicate(string docType, string fiscalWorkplace, string device);
        /// <summary>
        /// The valid set is keyed by the document type template qId, not by the type code.
        /// </summary>
        IQueryable<VHeSetPayMet> GetDocTypeFiscalPrinterValidPaymentMethods(int docTypeTemplateQId);

        /// <summary>
        /// Get DocType Fiscal Printer valid tax
        /// </summary>
        /// <param name="docTypeTemplateQId"></param>
        /// <returns></returns>
        IQueryable<THeSetTax> GetDocTypeFiscalPrinterValidTax(int docTypeTemplateQId);

        /// <summary>
        /// Get DocType Fiscal Printer valid measurement units
        /// </summary>
        /// <param name="docTypeTemplateQId"></param>
        /// <returns></returns>
        IQueryable<THeSetUm> GetDocTypeFiscalPrinterValidMeasurementUnits(int docTypeTemplateQId);
        IEnumerable<LookupItemResponse> GetDocTypesLookups(string docType);

        /// <summary>
        /// machineName chooses the workplace whose default fiscal device is returned.
        /// </summary>
        string GetDocTypeDefaultFiscalDevice(string id, string machineName);

        /// <summary>
        /// Checks if user can fiscalize wholesale invoices from current DocType,
        /// referent base invoices are not fiscalized
        /// </summary>
        /// <param name="doctype"></param>
        /// <returns></returns>
        bool CanFiscalize(string doctype, Code loc);

        /// <summary>
        /// Get Pfr api url controller from docType
        /// </summary>
        /// <param name="acDocType"></param>
        /// <returns></returns>
        LPFRConnectionData GetLPFRServer(string acDocType);

        /// <summary>
        ///  Get Pfr alert url from docType
        /// </summary>
        /// <param name="acDocType"></param>
        /// <returns></returns>
        string GetPFRAttentionUrl(string acDocType);
        /// <summary>
        ///  Get sharacteristics about cash expense from docType
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        bool GetExpenseNotForPaymentByDocType(string docType);

    }
}
