/*
 * Input for creating a subject bank account. Every field it holds also exists in SubjectBank; it
 * has no audit, IBAN, payment order or period fields.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectBankCreateModel
    {
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public bool AcDefault { get; set; }
        public bool AcActive { get; set; }
        public bool AcBlocked { get; set; }
        public string AcUpnreference { get; set; }
        public string AcUpnRfcode { get; set; }
    }
}
