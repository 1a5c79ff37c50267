/*
 * Holds a linked document's key, type, status and date, plus AmountDoc and AmountMove as separate
 * decimals that nothing here forces to match.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class PaLinkDocResult
    {
        public string? AcKey { get; set; }
        public string? AcDocType { get; set; }
        public decimal AmountDoc { get; set; }
        public decimal AmountMove { get; set; }
        public string? AcLnkKey { get; set; }
        public string? AcStatus { get; set; }
        public DateTime? AdDate { get; set; }
    }
}
