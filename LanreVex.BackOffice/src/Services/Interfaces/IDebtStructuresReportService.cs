/*
 * Builds summary or detail debt structure reports as byte arrays; both take the same filter,
 * system parameters and rows, so one dataset can feed either layout.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IDebtStructuresReportService
    {
        byte[] GetSummaryBytes(DebtStructuresFilterModel filterModel, PaSysParams sysParams, IEnumerable<DebtStructureResponse> debtStructures);
        byte[] GetDetailBytes(DebtStructuresFilterModel filterModel, PaSysParams sysParams, IEnumerable<DebtStructureResponse> debtStructures);
    }
}
