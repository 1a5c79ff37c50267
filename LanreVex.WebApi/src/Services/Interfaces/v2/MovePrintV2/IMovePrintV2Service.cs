/*
 * Generates an invoice PDF from a PaasPrintModel, returning an MVC ActionResult wrapping a
 * PrintingErrorResponse.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2.MovePrintV2
{
    public interface IMovePrintV2Service
    {
        Task<ActionResult<PrintingErrorResponse>> GenerateInvoicePdf(LanreVex.WebApi.Contracts.PaasPrintModel model);
    }
}
