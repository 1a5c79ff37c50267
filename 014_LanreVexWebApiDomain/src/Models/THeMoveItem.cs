namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItem
    {
        public THeMove AcKeyNavigation { get; set; }
    }
}
