/*
 * Holds three decimal totals: amount, amount with VAT, and VAT.
 */
namespace LanreVex.WebApiDomain.Managers
{
    public class MoveStats
    {
        public decimal SumAmount { get; set; }
        public decimal SumAmountWithVat { get; set; }
        public decimal SumVat { get; set; }
    }
}
