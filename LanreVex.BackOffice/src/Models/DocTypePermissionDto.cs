/*
 * Pairs a document type and a permission level with whether that permission is granted.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class DocTypePermissionDto
	{
		#region Properties

		public string DocType { get; set; }

		public string Level { get; set; }

		public bool HasPermission { get; set; }

		#endregion Properties
	}
}
