namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetTrvlSuppVehicle, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetTrvlSuppVehicle
    {
        public string AcCarRegNo { get; set; }
        public string AcInventNum { get; set; }
        public string AcName { get; set; }
    }
}
