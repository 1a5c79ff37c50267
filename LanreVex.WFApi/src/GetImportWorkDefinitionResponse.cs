/*
 * Fixes the dataset row type to ImportWorkflowDefinition and adds workflow definition groups, each
 * with AcGroup and AcName strings.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class GetImportWorkDefinitionResponse : GetImportCodebookDataResponse<ImportWorkflowDefinition>
    {
        public List<WorkflowDefinitionGroup> TbWorkflowDefinitionGroup { get; set; }
    }

    public class WorkflowDefinitionGroup
    {
        public string AcGroup { get; set; }
        public string AcName { get; set; }
    }
}
