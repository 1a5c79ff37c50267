/*
 * Three strings, two form names and a wizard type, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetFormWorkflowsModel
    {
        public string FormName { get; set; }
        public string FormName2 { get; set; }
        public string WizardType { get; set; }
    }
}
