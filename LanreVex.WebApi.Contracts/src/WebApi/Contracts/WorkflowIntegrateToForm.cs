/*
 * Workflow id with name, note, integrate name and wizard type strings, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkflowIntegrateToForm
    {
        public int WorkflowId { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string IntegrateName { get; set; }
        public string WizardType { get; set; }
    }
}
