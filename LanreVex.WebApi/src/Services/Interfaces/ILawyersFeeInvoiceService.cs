using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    /// <summary>
    /// Two routes lead to an invoice: CreateInvoice bills selected track records directly, while
    /// CreateOrders followed by ConfirmOrders yields a single invoice. ConfirmOrders takes only the
    /// cost driver, no order list. UpdateOrderPoints applies before confirmation. Fiscalizing and
    /// printing are asynchronous and address the invoice by its key, not by cost driver.
    /// </summary>
    public interface ILawyersFeeInvoiceService
    {
        /// <summary>
        /// Gets a preview of unbilled track records for a specific cost driver
        /// </summary>
        List<InvoicePreviewItem> GetInvoicePreview(string costDrv, string itemIdent, DateTime? dateFrom, DateTime? dateTo, string subject);

        /// <summary>
        /// Creates a lawyers fee invoice from selected track records
        /// </summary>
        CreateLawyersFeeInvoiceResponse CreateInvoice(string costDrv, CreateLawyersFeeInvoiceRequest request, int userId);

        /// <summary>
        /// Gets all lawyers fee invoices for a specific case (cost driver)
        /// </summary>
        List<CaseInvoiceDto> GetCaseInvoices(string costDrv);

        /// <summary>
        /// Creates orders from selected track records
        /// </summary>
        CreateOrdersResponse CreateOrders(string costDrv, CreateOrdersRequest request, int userId);

        /// <summary>
        /// Confirms orders and creates a single invoice
        /// </summary>
        ConfirmOrdersResponse ConfirmOrders(string costDrv, int userId);

        /// <summary>
        /// Updates order points before confirmation
        /// </summary>
        decimal UpdateOrderPoints(UpdateOrderPointsRequest request);

        /// <summary>
        /// Fiscalizes an invoice
        /// </summary>
        Task<FiscalizationResult> FiscalizeInvoice(string invoiceKey, WFApiData wfApiData, int userId);

        /// <summary>
        /// Prints an invoice using the format configuration
        /// </summary>
        Task<PrintInvoiceResult> PrintInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId);

        /// <summary>
        /// Prints and fiscalizes an invoice
        /// </summary>
        Task<PrintInvoiceResult> PrintAndFiscalizeInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId);
    }
}
