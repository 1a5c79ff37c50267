/*
 * Forms a tree node: a parent classification and child nodes of the same type, exposed as public
 * fields rather than properties.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{

	public class ClassificationsViewModel
	{
		#region Properties

		public Classification ParentClassifications;
		public IEnumerable<ClassificationsViewModel> GroupedClassifications;
		#endregion
	}
}
