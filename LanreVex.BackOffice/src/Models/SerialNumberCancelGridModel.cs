/*
 * One row of a serial number cancellation grid: key and line number, ident with its name, serial
 * number, subject, decimal quantity and due date as text.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class SerialNumberCancelGridModel
	{
		public string AcKey { get; set; }

		public int AnNo { get; set; }

		public string Ident { get; set; }

		public string IdentName { get; set; }

		public string SerialNo { get; set; }

		public string Subject { get; set; }

		public decimal Qty { get; set; }

		public string DateDue { get; set; }
	}
}
