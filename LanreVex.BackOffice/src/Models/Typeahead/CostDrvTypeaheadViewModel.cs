/*
 * Typeahead row with an id, name, classification, department and status, all held as strings.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class CostDrvTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Classif { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
    }
}
