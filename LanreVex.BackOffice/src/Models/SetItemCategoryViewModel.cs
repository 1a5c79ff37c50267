/*
 * One item category shown with its Id, Name and Type.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class SetItemCategoryViewModel
	{
		public string Id { get; set; }
		public string Name { get; set; }

		public string Type { get; set; }
	}
}
