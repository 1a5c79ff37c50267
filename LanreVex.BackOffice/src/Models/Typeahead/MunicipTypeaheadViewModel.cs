/*
 * Typeahead row holding a municipality code and its name.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class MunicipTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string MunicipCode { get; set; }
        public string Name { get; set; }
    }
}
