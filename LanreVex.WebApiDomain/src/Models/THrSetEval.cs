namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetEval, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetEval
    {
        public string acSetEval { get; set; }
        public string acType { get; set; }
        public string acStatus { get; set; }
        public decimal? anValue { get; set; }
        public int anQId { get; set; }
    }
}
