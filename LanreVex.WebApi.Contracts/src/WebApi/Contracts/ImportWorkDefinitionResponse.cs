/*
 * Extends ImportCodebookData over ImportWorkflowDefinitionData rows and adds a list of Group and
 * Name pairs, each an ImportWorkflowDefinitionGroup declared below.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportWorkDefinitionResponse : ImportCodebookData<ImportWorkflowDefinitionData>
    {
        public List<ImportWorkflowDefinitionGroup> WorkflowDefinitionGroup { get; set; }
    }

    public class ImportWorkflowDefinitionGroup
    {
        public string Group { get; set; }
        public string Name { get; set; }
    }
}
