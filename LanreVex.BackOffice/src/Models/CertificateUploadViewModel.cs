/*
 * Carries the password entered with an uploaded certificate, plus a Pac string.
 */
namespace LanreVex.BackOffice.Models
{
	public class CertificateUploadViewModel
	{
		public string CertificatePassword { get; set; }
		public string Pac { get; set; }
	}
}
