/*
 * One connected record: key and display form, document type, two nullable dates, three party ids,
 * department, and price with and without VAT plus the VAT amount.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class MoveConnectionViewModel
	{
		public string AcKey { get; set; }
		public string AcKeyView { get; set; }
		public string DocType { get; set; }
		public DateTime? Date { get; set; }
		public DateTime? DateVAT { get; set; }
		public string ReceiverId { get; set; }
		public string IssuerId { get; set; }
		public string ThirdPartyId { get; set; }
		public string Department { get; set; }
		public decimal PriceWithVAT { get; set; }
		public decimal Price { get; set; }
		public decimal VAT { get; set; }
	}
}
