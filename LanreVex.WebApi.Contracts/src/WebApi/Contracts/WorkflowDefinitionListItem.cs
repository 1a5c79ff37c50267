/*
 * List row for a workflow definition: an int Id plus name, note and Identify strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkflowDefinitionListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string Identify { get; set; }
    }
}
