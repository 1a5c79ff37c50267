namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Item found for a received bill line.
    /// </summary>
    public class ReceivedBilIdentResultDto
    {
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public double AnPrice { get; set; }
    }
}
