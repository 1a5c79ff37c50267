/*
 * A subject's bank account in a lookup list. It shares the number, bank and note fields of
 * BankAccountLookupItem. It adds AcActive, AcSubject, AcType and AcTypeName, and has no AcBlocked
 * or IsDefault.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups
{
    public class SubjectBankAccountLookupItem
    {
        public int AnNo { get; set; }
        public string AcDefault { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public string AcActive { get; set; }
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public string AcTypeName { get; set; }
    }
}
