/*
 * Typeahead row for linking a document: its key and displayed key, subject, subject name and table
 * name.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class DocumentLinksTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Subject { get; set; }
        public string SubjectName { get; set; }
        public string TableName { get; set; }
    }
}
