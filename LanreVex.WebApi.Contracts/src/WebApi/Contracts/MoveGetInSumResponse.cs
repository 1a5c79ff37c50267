/*
 * A request that names a document key and a way of sale, and a response of decimal totals for
 * transport, duties, tax, discounts and amounts to pay, plus an Error string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveGetInSumRequest
    {
        public string AcKey { get; set; }
        public string WayOfSale { get; set; }
    }

    public class MoveGetInSumResponse
    {
        public decimal Transport { get; set; }

        public decimal Duties { get; set; }

        public decimal NepStr { get; set; }

        public decimal Value { get; set; }

        public decimal VredVal { get; set; }

        public decimal Tax { get; set; }

        public decimal Rabat { get; set; }

        public decimal Discount { get; set; }

        public decimal ForPay { get; set; }

        /// <summary>
        /// This total is kept next to ForPay as a separate value, and nothing here derives one from
        /// the other.
        /// </summary>
        public decimal ForPay76aOnly { get; set; }

        public string Error { get; set; }
    }
}
