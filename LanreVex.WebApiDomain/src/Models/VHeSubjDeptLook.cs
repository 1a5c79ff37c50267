namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SubjDeptLook, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSubjDeptLook
    {
        public string AcSubject { get; set; }
        public string AcName2 { get; set; }
        public string AcActive { get; set; }
        public int AnQid { get; set; }
        public string NazivWhere { get; set; }
    }
}
