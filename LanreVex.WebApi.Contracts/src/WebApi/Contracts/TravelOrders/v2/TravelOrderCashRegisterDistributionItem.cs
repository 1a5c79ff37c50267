/*
 * One line in a cash register distribution: its value, the amount paid and the amount remaining to
 * pay. It also carries a Selected flag and a nullable Id and TypeExp.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCashRegisterDistributionItem
    {
        public int? Id { get; set; }
        public string AcKey { get; set; }
        public bool Selected { get; set; }
        public string Type { get; set; }
        public int? TypeExp { get; set; }
        public decimal Value { get; set; }
        public decimal Paid { get; set; }
        public decimal RemainingToPay { get; set; }
    }
}
