/*
 * Base class for the typeahead view models, holding one untyped Localization object.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class TypeaheadBaseViewModel
    {
        public object Localization { get; set; }
    }
}
