namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetProfEduc, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetProfEduc
    {
        public string AcName { get; set; }
        public string AcCode { get; set; }
    }
}
