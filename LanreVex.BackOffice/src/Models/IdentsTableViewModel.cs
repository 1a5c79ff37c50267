/*
 * Settings for an ident table: a VAT flag, author, grid name, and nullable show and edit switches
 * for the sale calculation.
 */
namespace LanreVex.BackOffice.Models
{
    public class IdentsTableViewModel
    {
        public bool IsVATObligee { get; set; }
        public string Author { get; set; }
        public string TableGridName { get; set; }
        public bool? ShowSaleCalc {get; set;}
        public bool? EditSaleCalc {get; set;}
    }
}
