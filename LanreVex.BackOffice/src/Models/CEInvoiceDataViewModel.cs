/*
 * Holds e-invoice export data for one record as plain properties: two integer ids, a key, the
 * export type and reference strings.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class CEInvoiceDataViewModel
	{
		public int QId { get; set; }

		public int MoveQId { get; set; }

		public string AcKey { get; set; }

		public string EInvoiceExportType { get; set; }

		/// <summary>
		/// Both CN dates are stored as text, so their format is set by whatever code fills or reads
		/// them.
		/// </summary>
		public string CNDateFrom { get; set; }

		public string CNDateTo { get; set; }

		public string OriginatorDocRef { get; set; }

		public string OrderRef { get; set; }

		public string ProjectRef { get; set; }

		public string ContractRef { get; set; }

		public string RotationNumber { get; set; }

		public string ObjectNo { get; set; }

		public string DespatchDocRef { get; set; }

		public string BnkAcctNo { get; set; }
	}
}
