namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_SetHoldUp, with the columns the context and its callers use.
    /// </summary>
    public partial class THfSetHoldUp
    {
    }
}
