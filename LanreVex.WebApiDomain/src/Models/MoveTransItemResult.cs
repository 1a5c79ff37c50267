/*
 * Holds one result row: the strings Temeljnica, Konto and Veza, an int Zap, the decimal amounts
 * Breme and Dobro, and a non-nullable Datum.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MoveTransItemResult
    {
        public string? Temeljnica { get; set; }
        public int Zap { get; set; }
        public string? Konto { get; set; }
        public decimal Breme { get; set; }
        public decimal Dobro { get; set; }
        public string? Veza { get; set; }
        public DateTime Datum { get; set; }
    }
}
