/*
 * Declares a lookup of received invoices for a case, identified by its costDrv string.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.Cases;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseReceivedInvoicesService
    {
        List<CaseReceivedInvoiceDto> GetCaseReceivedInvoices(string costDrv);
    }
}
