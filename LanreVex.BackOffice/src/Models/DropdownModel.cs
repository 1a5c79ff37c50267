/*
 * One dropdown entry with id, name, type and display text.
 */
namespace LanreVex.BackOffice.Models
{
	public class DropdownModel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public string Display { get; set; }

		public DropdownModel()
		{
		}
	}
}
