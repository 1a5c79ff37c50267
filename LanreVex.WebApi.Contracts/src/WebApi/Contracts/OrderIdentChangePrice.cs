/*
 * Sets a decimal price for one line, found by key and number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class OrderIdentChangePrice
    {
        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public decimal Price { get; set; }
    }
}
