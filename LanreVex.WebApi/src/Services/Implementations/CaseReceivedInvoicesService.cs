/*
 * Lists received invoice lines for one cost driver by flattening each move item together with its
 * parent move into a CaseReceivedInvoiceDto, newest invoice date first.
 */
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations
{
    /// <summary>
    /// Case received invoices (vendor invoices) - from THeMoveItem joined with THeMove
    /// </summary>
    public class CaseReceivedInvoicesService : ICaseReceivedInvoicesService
    {
        private readonly ITheMoveItemManager _theMoveItemManager;

        public CaseReceivedInvoicesService(ITheMoveItemManager theMoveItemManager)
        {
            _theMoveItemManager = theMoveItemManager;
        }

        /// <summary>
        /// Gets the overview of received invoices (vendor invoices) for the specified cost driver
        /// </summary>
        public List<CaseReceivedInvoiceDto> GetCaseReceivedInvoices(string costDrv)
        {
            // Each item is one invoice line, so an invoice with several lines appears once per
            // line.
            var items = _theMoveItemManager.GetReceivedInvoiceItemsByCostDrv(costDrv);
            // When Move is null, every move-based field is null while Description, ForPay and AnNo
            // still come from the item. Supplier and status names fall back to their raw codes
            // when the related record or its name is missing. The null-conditional accesses mean
            // this runs in memory, where a descending sort puts null InvoiceDate rows last.
            return items
                .Select(item => new
                {
                    Move = item.AcKeyNavigation,
                    Item = item
                })
                .Select(x => new CaseReceivedInvoiceDto
                {
                    InvoiceKey = x.Move?.AcKey,
                    InvoiceKeyView = x.Move?.AcKeyView,
                    InvoiceDate = x.Move?.AdDate,
                    Supplier = x.Move?.AcIssuer,
                    SupplierName = x.Move?.AcIssuerNavigation?.AcName2 ?? x.Move?.AcIssuer,
                    Description = x.Item.AcName,
                    ForPay = x.Item.AnPvocforPay,
                    Currency = x.Move?.AcCurrency,
                    Status = x.Move?.AcVerifyStatus,
                    StatusName = x.Move?.AcVerifyStatusNavigation?.AcName ?? x.Move?.AcVerifyStatus,
                    DocType = x.Move?.AcDocType,
                    AnNo = x.Item.AnNo
                })
                .OrderByDescending(x => x.InvoiceDate)
                .ToList();
        }

    }
}
