/*
 * Reads TPaWorkflowDefinition records singly by identifier or as IQueryable sets. It also builds a
 * materialized List of WorkflowIntegrateToForm for a GetFormWorkflowsModel.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaWorkflowDefinitionManager
    {
        TPaWorkflowDefinition GetByIdentifier(string identifier);
        /// <summary>
        /// The overload with a filter string and the parameterless one share a name, so which runs
        /// depends only on whether an argument is passed.
        /// </summary>
        IQueryable<TPaWorkflowDefinition> Get(string filter);
        IQueryable<TPaWorkflowDefinition> Get();
        List<WorkflowIntegrateToForm> GetDocumentWorkflows(GetFormWorkflowsModel model);
    }
}
