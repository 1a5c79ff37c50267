namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillClerkDto
    {
        public int AnUserId { get; set; }
        public string FullName { get; set; }
    }
}
