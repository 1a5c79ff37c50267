namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetFatypes, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetFatypes
    {
        public string AcSetOf { get; set; }
    }
}
