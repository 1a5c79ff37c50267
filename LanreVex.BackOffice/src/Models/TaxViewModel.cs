/*
 * Holds one tax entry's VATCode, VAT, names, FiscalCode, EDocument and Statement, all as strings,
 * so VAT is text here rather than a number.
 */
namespace LanreVex.BackOffice.Models
{
    public class TaxViewModel
    {
        public string VATCode { get; set; }

        public string VAT { get; set; }

        public string Name { get; set; }
        public string FiscalCode { get; set; }
        public string NameFisk { get; set; }
        public string EDocument { get; set; }
        public string Statement { get; set; }
    }
}
