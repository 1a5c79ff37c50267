namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetTrvlVehicle, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetTrvlVehicle
    {
        public string AcCarRegNo { get; set; }
        public string AcName { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcIsRented { get; set; }
        public string AcSuppCarRegNo { get; set; }
    }
}
