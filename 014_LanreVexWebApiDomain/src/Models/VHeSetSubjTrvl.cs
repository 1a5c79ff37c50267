namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetSubjTrvl, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetSubjTrvl
    {
    }
}
