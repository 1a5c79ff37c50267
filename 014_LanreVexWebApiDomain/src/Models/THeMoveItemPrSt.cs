namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItemPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItemPrSt
    {
        public string AcIdent { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public int AnSubNo { get; set; }
    }
}
