namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetEmployType, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetEmployType
    {
        public string AcName { get; set; }
        public string AcCode { get; set; }
        public string AcWorkingHours { get; set; }
    }
}
