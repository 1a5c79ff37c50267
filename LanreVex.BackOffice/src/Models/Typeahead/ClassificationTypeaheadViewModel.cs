/*
 * Typeahead row for a classification: an integer id, a type code and its description.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class ClassificationTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public int AnQid { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
    }
}
