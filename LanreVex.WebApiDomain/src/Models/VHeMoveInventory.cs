namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_MoveInventory, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMoveInventory
    {
        public decimal? AnTotalInventoryValue { get; set; }
    }
}
