/*
 * Backs the item type form with Id, Name, Type and an IsEdit flag.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class SetItemTypeCreateModel
	{
		public string Id { get; set; }
		public string Name { get; set; }

		public string Type { get; set; }

		public bool IsEdit { get; set; }
	}
}
