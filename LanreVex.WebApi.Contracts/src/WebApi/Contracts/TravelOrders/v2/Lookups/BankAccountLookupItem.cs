/*
 * One bank account in a lookup list. It carries three account number fields plus AcBnkAcctNo23,
 * and a string AcDefault flag beside the boolean IsDefault. AcBlocked is also held as a string.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups
{
    public class BankAccountLookupItem
    {
        public int AnNo { get; set; }
        public string AcDefault { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public string AcBlocked { get; set; }
        public bool IsDefault { get; set; }
    }
}
