/*
 * One row of a serial number grid: id, serial number, warehouse, decimal stock and due date as
 * text.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class SerialNumberGridModel
	{
		public int AnQid { get; set; }

		public string SerialNo { get; set; }

		public string Warehouse { get; set; }

		public decimal Stock { get; set; }

		public string DateDue { get; set; }
	}
}
