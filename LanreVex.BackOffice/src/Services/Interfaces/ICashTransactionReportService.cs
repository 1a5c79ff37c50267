/*
 * Renders one cash register document, together with system parameters, into bytes.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICashTransactionReportService
    {
        byte[] GetDocumentBytes(CashRegDocument document, PaSysParams sysParams);
    }
}
