namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexRegOperExpScrap, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexRegOperExpScrap
    {
    }
}
