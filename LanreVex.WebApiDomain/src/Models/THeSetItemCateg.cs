namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemCateg, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemCateg
    {
        public string AcClassif { get; set; }
        public string AcSetOfItem { get; set; }
        public string AcName { get; set; }
        public string AcType { get; set; }
        public string AcActive { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AcVatcode { get; set; }
    }
}
