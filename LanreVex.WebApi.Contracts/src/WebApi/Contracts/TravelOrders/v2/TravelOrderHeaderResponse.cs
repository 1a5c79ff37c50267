/*
 * A travel order header, plus the start, end and total kilometres as integers and the start
 * location address.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderHeaderResponse
    {
        public TravelOrder Header { get; set; }
        public int StartKm { get; set; }
        public int EndKm { get; set; }
        public int TotalKm { get; set; }
        public string StartLocationAddress { get; set; }
    }
}
