namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetFalocation, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetFalocation
    {
        public string AcLocId { get; set; }
        public string AcName { get; set; }
    }
}
