/*
 * One row of a certificate grid; the validity date is preformatted text rather than a DateTime,
 * and IsDefault is a flag.
 */
namespace LanreVex.BackOffice.Models
{
	public class CertificateGridData
	{
		public int AnQid { get; set; }

		public string DateValidTo { get; set; }
		public string IssuerName { get; set; }

		public string SerialNumber { get; set; }

		public string PAC { get; set; }

		public bool IsDefault { get; set; }

		public string Note { get; set; }
	}
}
