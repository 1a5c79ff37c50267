/*
 * A code and name pair for one payment reference template lookup entry.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups
{
    public class PaymentReferenceTemplateLookupItem
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
    }
}
