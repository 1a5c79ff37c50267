/*
 * Describes one row of a cash register journal export, with text fields for document type, subject
 * and status.
 */
namespace LanreVex.BackOffice.Models
{
	public class CashRegJournalExcelModel
	{
		public string DocType { get; set; }

		public string DocTypeName { get; set; }

		public string YearNoDocType { get; set; }
		
		public string Subject { get; set; }
		
		/// <summary>
		/// Finished is text, not a bool, so the row carries whatever label the filler writes.
		/// </summary>
		public string Finished { get; set; }
		
		public decimal Amount { get; set; }

		public int Year { get; set; }

		public int DocNumber { get; set; }

		public string JournalId { get; set; }
	}
}
