/*
 * Contract fetching a TPaWorkflowDefinition by its string identifier.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaWorkflowDefinitionManager
    {
        TPaWorkflowDefinition GetByIdentifier(string identifier);
    }
}
