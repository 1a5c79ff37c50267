namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_LookPrefix, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrLookPrefix
    {
        public string AcPrefix { get; set; }
    }
}
