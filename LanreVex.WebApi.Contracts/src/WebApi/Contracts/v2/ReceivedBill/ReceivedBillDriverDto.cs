namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Driver (a subject) of a received bill.
    /// </summary>
    public class ReceivedBillDriverDto
    {
        public string DriverName { get; set; }
        public string DriverFIO { get; set; }
        public string DriverAddress { get; set; }
        public string DrivrrOrderNo { get; set; }
        public string DriverPost { get; set; }
    }
}
