/*
 * Declares one query that returns DebtStructureResponse items for a search and a type string.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDebtStructureManager
    {
        IEnumerable<DebtStructureResponse> GetDebts(DebtStructuresSearch debtRequest, string type);
    }
}
