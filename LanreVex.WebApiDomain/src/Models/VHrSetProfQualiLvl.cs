namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetProfQualiLvl, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetProfQualiLvl
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public int AnQid { get; set; }
    }
}
