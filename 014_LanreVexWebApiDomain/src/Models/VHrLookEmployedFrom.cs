namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_LookEmployedFrom, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrLookEmployedFrom
    {
        public string AcWorker { get; set; }
    }
}
