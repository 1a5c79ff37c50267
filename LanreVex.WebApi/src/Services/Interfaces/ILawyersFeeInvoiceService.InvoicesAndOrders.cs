/*
 * Declares invoicing and order handling keyed by a costDrv string: an invoice preview with
 * optional date and subject filters, invoice creation, listing a case's invoices, and order
 * creation and confirmation. Fiscalizing and printing work on an invoice key, are async and need
 * WFApiData and a user id. PrintAndFiscalizeInvoice returns the same PrintInvoiceResult as
 * PrintInvoice.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    /// <summary>
    /// Kreiranje i knjiženje faktura za plaćanje odvjetnika.
    /// </summary>
    public interface ILawyersFeeInvoiceService
    {
        List<InvoicePreviewItem> GetInvoicePreview(string costDrv, string itemIdent, System.DateTime? dateFrom,
            System.DateTime? dateTo, string subject);

        CreateLawyersFeeInvoiceResponse CreateInvoice(string costDrv, CreateLawyersFeeInvoiceRequest request, int userId);

        List<CaseInvoiceDto> GetCaseInvoices(string costDrv);

        CreateOrdersResponse CreateOrders(string costDrv, CreateOrdersRequest request, int userId);

        /// <summary>
        /// Takes no request object, only the costDrv and a user id.
        /// </summary>
        ConfirmOrdersResponse ConfirmOrders(string costDrv, int userId);

        /// <summary>
        /// Returns a decimal rather than a response object, unlike the other order methods.
        /// </summary>
        decimal UpdateOrderPoints(UpdateOrderPointsRequest request);

        Task<FiscalizationResult> FiscalizeInvoice(string invoiceKey, WFApiData wfApiData, int userId);

        Task<PrintInvoiceResult> PrintInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId);

        Task<PrintInvoiceResult> PrintAndFiscalizeInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId);
    }
}
