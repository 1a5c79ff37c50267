namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItemWork, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItemWork
    {
        public int? AnMoveItemQid { get; set; }
        public string AcKey { get; set; }
        public string AcIdent { get; set; }
        public string AcWorker { get; set; }
    }
}
