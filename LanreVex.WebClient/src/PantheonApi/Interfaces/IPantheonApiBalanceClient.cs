/*
 * Balance calls: print a balance from a BalancePrintRequest and get back a printing error
 * response, or list the financial report types.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiBalanceClient
    {
        Task<PaasPrintingErrorResponse> BalancePrint(string token, BalancePrintRequest model);
        Task<List<PaFinReport>> GetBalanceTypes(string token);
    }
}
