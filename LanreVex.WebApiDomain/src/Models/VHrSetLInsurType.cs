namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetLInsurType, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetLInsurType
    {
        public string AcActive { get; set; }
        public string AcInsureType { get; set; }
    }
}
