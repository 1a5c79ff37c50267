/*
 * One selectable workflow definition row with a name, a note and a build number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportWorkflowDefinitionData
    {
        public bool Marked { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string BuildNo { get; set; }
    }
}
