namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetWorkPermitType, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetWorkPermitType
    {
        public string AcType { get; set; }
        public string AcName { get; set; }
        public string AcShortName { get; set; }
    }
}
