/*
 * Builds a stored-procedure parameter object for a named report procedure from a THeMove invoice.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces.v2.MovePrintV2
{
    public interface IMovePrintInvoiceParamsV2Service
    {
        object CompileStoredProcedureParams(string reportStoredProcedure, THeMove invoice);
    }
}
