namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_LookPostCode, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeLookPostCode
    {
        public string AcName { get; set; }
        public string AcPost { get; set; }
        public THeSetPostCode AcPostNavigation { get; set; }
        public string AcMunicipCode { get; set; }
        public THrSetMunicip? AcMunicipCodeNavigation { get; set; }
        public string AcOrder { get; set; }
    }
}
