namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemExtItemSubj, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemExtItemSubj
    {
        public string AcSubject { get; set; }
        public string AcIdent { get; set; }
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public int AnQid { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public string AcType { get; set; }
        public string AcIsGTIN { get; set; }
        public string AcIsSKU { get; set; }
        public string AcDefault { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
