namespace LanreVex.WebApi.Controllers.Poc.ReceivedBill
{
    /// <summary>
    /// Key of the neighbouring received bill.
    /// </summary>
    public class NeighbourDto
    {
        public string AcKey { get; set; }
    }
}
