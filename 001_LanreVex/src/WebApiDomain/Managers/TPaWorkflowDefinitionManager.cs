/*
 * Finds a workflow definition by its identifier string.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaWorkflowDefinitionManager : BaseManager<TPaWorkflowDefinition>, ITPaWorkflowDefinitionManager
    {
        public TPaWorkflowDefinitionManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Exact match on acIdentify; returns null when none exists, or the first row if several
        /// share the identifier.
        /// </summary>
        public TPaWorkflowDefinition GetByIdentifier(string identifier)
            => DbEntitySet.FirstOrDefault(q => q.acIdentify == identifier);
    }
}
