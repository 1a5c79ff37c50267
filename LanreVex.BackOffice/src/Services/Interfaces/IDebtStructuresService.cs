/*
 * Contract for debt structures: GetDebtStructures and GetDebtStructuresForReport take the same
 * filter and return the same paged response type, and DebtStructurePrintPAAS sends a print
 * request.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IDebtStructuresService
    {
        Task<DataTablesResponse<DebtStructureResponse>> GetDebtStructures(DebtStructuresFilterModel filterModel);
        Task<DataTablesResponse<DebtStructureResponse>> GetDebtStructuresForReport(DebtStructuresFilterModel filterModel);
        Task<PaasPrintingErrorResponse> DebtStructurePrintPAAS(DebtStucturesPrintModel filterModel);
    }
}
