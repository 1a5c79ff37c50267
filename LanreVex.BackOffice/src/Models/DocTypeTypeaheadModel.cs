/*
 * A typeahead entry for document types, adding an id, its display form and a name.
 */
using LanreVex.BackOffice.Models.Typeahead;

namespace LanreVex.BackOffice.Models
{
	public class DocTypeTypeaheadModel : TypeaheadBaseViewModel
	{
		public string Id { get; set; }
		public string IdView { get; set; }
		public string Name { get; set; }
	}
}
