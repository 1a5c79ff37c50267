/*
 * A response of decimal totals (value, tax, excise, discount, amounts to pay and a value in own
 * currency) with an Error string, and the request that names the document, the currencies and the
 * rounding.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveGetOutSumResponse
    {
        public decimal Value { get; set; }

        public decimal Tax { get; set; }
        
        public decimal Excise { get; set; }

        public decimal Discount { get; set; }

        public decimal ForPay { get; set; }

        public decimal ValueInOurCurrency { get; set; }

        public decimal ForPay76aOnly { get; set; }

        public string Error { get; set; }
    }

    public class MoveGetOutSumRequest
    {
        public string AcKey { get; set; }

        public string DocType { get; set; }

        public string Currency { get; set; }

        public string InvoiceCurrency { get; set; }

        /// <summary>
        /// The rounding settings travel as plain decimals, and this class applies none of them.
        /// </summary>
        public decimal RoundItem { get; set; }

        public decimal RoundValue { get; set; }

        /// <summary>
        /// A new instance has false here unless it is set.
        /// </summary>
        public bool IsMove { get; set; }
        
    }
}
