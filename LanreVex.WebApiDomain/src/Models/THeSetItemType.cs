namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemType, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemType
    {
        public string AcName { get; set; }
        public string AcType { get; set; }
        public string AcSetOfItem { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public int AnQid { get; set; }
    }
}
