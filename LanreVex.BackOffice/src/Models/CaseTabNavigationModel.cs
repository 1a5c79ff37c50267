/*
 * Carries only the case number needed for case tab navigation.
 */
namespace LanreVex.BackOffice.Models
{
    public class CaseTabNavigationModel
    {
        public string CaseNumber { get; set; }
    }
}
