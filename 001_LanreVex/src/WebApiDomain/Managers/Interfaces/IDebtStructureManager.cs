/*
 * Declares one query that returns debt structure rows for a search request and a type string.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDebtStructureManager
    {
        IEnumerable<DebtStructureResponse> GetDebts(DebtStructuresSearch debtRequest, string type);
    }
}
