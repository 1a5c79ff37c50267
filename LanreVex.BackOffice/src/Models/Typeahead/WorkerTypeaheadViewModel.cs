/*
 * Typeahead row holding only a worker's text, plus the inherited Localization.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class WorkerTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string Worker { get; set; }
    }
}
