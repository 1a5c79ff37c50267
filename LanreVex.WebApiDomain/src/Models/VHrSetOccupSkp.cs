namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetOccupSkp, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetOccupSkp
    {
        public string AcName { get; set; }
        public string AcOccup { get; set; }
    }
}
