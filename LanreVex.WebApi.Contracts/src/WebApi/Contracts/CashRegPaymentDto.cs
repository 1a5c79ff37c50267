/*
 * One payment line: key, display key and number, a payment method and a decimal Amount, with
 * separate Currency and MoveCurrency strings that nothing here requires to match.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CashRegPaymentDto
    {
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public int AnNo { get; set; }

        public string Name { get; set; }

        public string LnkKey { get; set; }

        public string PayMethod { get; set; }

        public decimal Amount { get; set; }

        public string Acct { get; set; }

        public string Currency { get; set; }

        public string MoveCurrency { get; set; }
    }
}
