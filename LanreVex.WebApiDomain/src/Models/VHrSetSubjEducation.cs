namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetSubjEducation, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetSubjEducation
    {
        public string AcName { get; set; }
        public string AcPerformer { get; set; }
        public string AcType { get; set; }
        public int AnQId { get; set; }
        public string AcDuration { get; set; }
        public string AcDept { get; set; }
        public string AcNote { get; set; }
        public string AcOccup { get; set; }
        public int AnPeriodical { get; set; }
        public string AcCode { get; set; }
        public string AcPerformerName { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcOccup")]
        public virtual THrSetOccup THrSetOccupNavigation { get; set; }
    }
}
