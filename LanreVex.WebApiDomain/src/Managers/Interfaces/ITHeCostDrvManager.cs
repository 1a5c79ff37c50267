/*
 * Contract for THeCostDrv records keyed by a case number string: search by department, listing
 * from a CaseListRequest, add, update, existence check, batch delete, parent lookup, last key by
 * prefix, template data and neighbour lookup.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeCostDrvManager
    {
        IQueryable<THeCostDrv> GetFiltered(string search, string dept);
        IQueryable<THeCostDrv> Get(CaseListRequest request, string caseNumber = "");
        THeCostDrv Add(THeCostDrv model);
        THeCostDrv Update(THeCostDrv model, int userId);
        IQueryable<THeCostDrv> GetCaseById(string caseNumber);
        bool CheckIfCaseNumberExists(string caseNumber);
        /// <summary>
        /// Delete takes a batch of ids and reports through a CaseDeleteResponse instead of a bool.
        /// </summary>
        CaseDeleteResponse Delete(IEnumerable<string> ids);
        IQueryable<THeCostDrv> GetParentCaseLookupItems(string searchTerm = "", string costDrv = "");
        IQueryable<THeCostDrv> GetAll();
        string GetLastKey(string prefix);
        CaseDocumentTemplateData GetCaseDocumentTemplateData(string caseNumber);
        string GetNeighbour(string costDrv, bool isPrevious);
    }
}
