/*
 * Generates a PDF for a print code from an untyped payload; timeout defaults to 10000.
 */
using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IPrintServiceV2
    {
        Task<PrintingErrorResponse> GeneratePdf(string printCode, object payload, int timeout = 10000);
    }
}
