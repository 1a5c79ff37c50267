namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_SetCourt, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaSetCourt
    {
        public int AnId { get; set; }
        public string AcName { get; set; }
    }
}
