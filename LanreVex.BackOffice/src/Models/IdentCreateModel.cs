/*
 * Pairs an AcKey and AnNo with an ident and a decimal quantity.
 */
namespace LanreVex.BackOffice.Models
{
    public class IdentCreateModel
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public decimal Quantity { get; set; }
        public int AnNo { get; set; }
    }
}
