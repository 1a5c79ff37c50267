/*
 * Holds permission names as strings for a no-permissions view; null until set.
 */
namespace LanreVex.BackOffice.Models
{
	public class NoPermissionsViewModel
	{
		public string[] Permissions { get; set; }
	}
}
