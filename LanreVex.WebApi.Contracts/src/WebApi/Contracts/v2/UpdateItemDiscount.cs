/*
 * Request to set a decimal discount on the item keyed by AcKey, with an author.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class UpdateItemDiscount
    {
        public string AcKey { get; set; }
        public string Author { get; set; }
        public decimal Discount { get; set; }
    }
}
