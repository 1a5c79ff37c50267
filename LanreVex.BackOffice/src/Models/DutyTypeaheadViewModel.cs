/*
 * Typeahead suggestion for a duty, adding set of tax, name, type and AnQid to the shared typeahead
 * base.
 */
using LanreVex.BackOffice.Models.Typeahead;

namespace LanreVex.BackOffice.Models
{
    public class DutyTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string SetOfTax { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int AnQid { get; set; }
    }
}
