/*
 * Returns a Result string, Price and MpPrice, and three rebate values, all of them decimal.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetItemContractPriceResponse
    {
        public string Result { get; set; }
        public decimal Price { get; set; }
        public decimal MpPrice { get; set; }
        public decimal Rebat { get; set; }
        public decimal Rebat2 { get; set; }
        public decimal Rebat3 { get; set; }
    }
}
