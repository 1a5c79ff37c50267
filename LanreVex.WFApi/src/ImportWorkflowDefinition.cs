/*
 * Workflow definition row with a name, a note, and a build number given as a string.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ImportWorkflowDefinition : ImportCodebook
    {
        public string AcName { get; set; }
        public string AcNote { get; set; }
        public string AnBuildNo { get; set; }
    }
}
