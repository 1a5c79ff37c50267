/*
 * Response holding two decimals, a rate and an amount to pay.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CurrencyChangePrintCalcResponse
    {
        public decimal Rate { get; set; }
        public decimal ForPay { get; set; }
    }
}
