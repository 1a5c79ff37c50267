namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_Fabase, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeFabase
    {
        public string AcCarRegNo { get; set; }
        public string AcTypeSpec { get; set; }
        public string AcName { get; set; }
        public string AcType { get; set; }
        public string AcTaxDeductible { get; set; }
        public string AcActive { get; set; }
        public string AcInventNum { get; set; }
        public int AnQid { get; set; }
    }
}
