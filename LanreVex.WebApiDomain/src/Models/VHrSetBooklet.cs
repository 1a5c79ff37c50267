namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetBooklet, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetBooklet
    {
        public string AcType { get; set; }
        public string AcName { get; set; }
    }
}
