/*
 * One user dropdown entry with Id, Name and Dept strings.
 */
namespace LanreVex.BackOffice.Models
{
	public class UserDropdownViewModel
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Dept { get; set; }
	}
}
