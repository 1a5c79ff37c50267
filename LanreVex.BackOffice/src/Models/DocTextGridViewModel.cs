/*
 * One document text grid row; its IsActive flag is a string, not a bool.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class DocTextGridViewModel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string IsActive { get; set; }
	}
}
