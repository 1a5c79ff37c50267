/*
 * Typeahead row for a certificate: an integer id, the validity date as text, issuer, serial
 * number, a default flag and a note.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class CertificateTypeaheadViewModel : TypeaheadBaseViewModel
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
