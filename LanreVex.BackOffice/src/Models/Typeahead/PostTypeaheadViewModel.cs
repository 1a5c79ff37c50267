/*
 * Typeahead row for a post code, with its name, region, and municipality id and name.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class PostTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string Post { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
        public string MunicipId { get; set; }
        public string Municip { get; set; }
    }
}
