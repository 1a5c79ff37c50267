/*
 * Selects an issued bills tab by type and author, both kept as text.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class IssuedBillsTabModel
	{
		#region "Public properties"

		public string Type { get; set; }

		public string Author { get; set; }

		#endregion
	}
}
