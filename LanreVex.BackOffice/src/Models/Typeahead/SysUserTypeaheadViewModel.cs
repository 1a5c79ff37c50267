/*
 * Typeahead row for a system user: an integer id, a name and a code.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class SysUserTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
