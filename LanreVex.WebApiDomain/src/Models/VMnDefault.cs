namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_Default, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnDefault
    {
    }
}
