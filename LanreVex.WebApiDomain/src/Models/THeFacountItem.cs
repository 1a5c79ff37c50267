namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_FacountItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeFacountItem
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcInventNum { get; set; }
        public string AcName { get; set; }
        public string AcType { get; set; }
        public decimal AnQty { get; set; }
        public string AcNote { get; set; }
        public string AcLocId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcLocId")]
        public THeSetFalocation LocationNavigation { get; set; }
        public string AcRegister { get; set; }
        public string AcDeprecGrp { get; set; }
        public string AcClassif { get; set; }
        public string AcSetOf { get; set; }
        public DateTime? AdDateAct { get; set; }
        public int AnUserIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeIns { get; set; }
        public DateTime AdTimeChg { get; set; }
    }
}
