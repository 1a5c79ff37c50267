namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjBank, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjBank
    {
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public string AcSubject { get; set; }
        public string AcBlocked { get; set; }
        public string AcType { get; set; }
        public string AcDefault { get; set; }
        public string AcNote { get; set; }
        public string AcActive { get; set; }
        public string AcInclIbanprfx { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcUpnreference { get; set; }
        public string AcUpnRfcode { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public string AcCreatePayOrdHr { get; set; }
    }
}
