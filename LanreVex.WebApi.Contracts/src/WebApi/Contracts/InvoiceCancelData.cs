/*
 * Request shape for cancelling an invoice. It carries the document key, options held as strings
 * and flags, and two optional lists of per-line entries, each with a line number, quantity, price
 * and serial number.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class InvoiceCancelData
	{
		public string AcKey { get; set; }
		public string CancelFromAcKey { get; set; }
		public string DocType { get; set; }
		public string CreateNewDoc { get; set; }
		public string TransferDoc1 { get; set; }
		public string TransferDoc2 { get; set; }
		public string DeleteConnections { get; set; }
		public String CorrType { get; set; }
		public String CancelType { get; set; }
		/// <summary>
		/// Nullable, so an unset value stays null and can be told apart from an explicit false;
		/// CheckLastMove below has no such third state and is false unless set.
		/// </summary>
		public Boolean? CancelCash { get; set; }
		public bool CheckLastMove { get; set; }
		public List<PartialCancelInvoiceIdent> PartialIdents { get; set; }
		/// <summary>
		/// Uses the same entry type as PartialIdents, so each entry has all four fields even where
		/// only the serial number matters.
		/// </summary>
		public List<PartialCancelInvoiceIdent> PartialSerialNumbers { get; set; }
	}
	public class PartialCancelInvoiceIdent
	{
		public int AnNo { get; set; }


		public decimal Quantity { get; set; }
		public decimal Price { get; set; }


		public String SerialNo { get; set; }
	}
}
