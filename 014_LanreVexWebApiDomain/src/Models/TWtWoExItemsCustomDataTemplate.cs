namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tWT_WoExItemsCustomDataTemplate, with the columns the context and its callers use.
    /// </summary>
    public partial class TWtWoExItemsCustomDataTemplate
    {
    }
}
