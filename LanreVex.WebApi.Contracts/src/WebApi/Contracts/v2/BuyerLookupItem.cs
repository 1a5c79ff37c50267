/*
 * Plain lookup record holding Subject, Name and Vat strings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class BuyerLookupItem
    {
        public string Subject { get; set; }
        public string Name { get; set; }
        public string Vat { get; set; }
    }
}
