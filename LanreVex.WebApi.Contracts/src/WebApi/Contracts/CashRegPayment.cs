/*
 * Describes one payment line: document key and line number, name, link key, payment method,
 * decimal amount, account and two currency codes, all settable independently.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CashRegPayment
    {
        public string AcKey { get; set; }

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
