/*
 * Success flag plus four booleans, each reporting whether a named value was empty. All default to
 * false.
 */
namespace LanreVex.WebApi.Contracts
{

    public class UpdatePositionResponse
    {
        public bool Success { get; set; }
        public bool IsWoExItemSerialNoEmpty { get; set; }
        public bool IsStockResWOEmpty { get; set; }
        public bool IsWOExRegOperEmpty { get; set; }
        public bool IsWOExRegOperExpEmpty { get; set; }

    }

}
