/*
 * Declares installment handling for a move identified by a string acKey. It covers listing,
 * creating, updating, clearing and printing a contract, each taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiInstallmentsClient
    {
        Task<List<PaMoveInstPay>> GetMoveInstallments(string token, string acKey);
        /// <summary>
        /// Creation goes through InstallmentsCreateRequest and InstallmentsCreateResponse rather
        /// than a list of PaMoveInstPay.
        /// </summary>
        Task<InstallmentsCreateResponse> CreateMoveInstallments(string token, InstallmentsCreateRequest model);
        Task<bool> UpdateInstallment(string token, PaMoveInstPay installment);
        Task<bool> ClearMoveInstallments(string token, string acKey);
        /// <summary>
        /// The contract call returns a PaasPrintingErrorResponse.
        /// </summary>
        Task<PaasPrintingErrorResponse> MoveInstallmentsContract(string token, string acKey);
    }
}
