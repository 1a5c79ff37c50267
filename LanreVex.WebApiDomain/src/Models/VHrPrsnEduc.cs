namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnEduc, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnEduc
    {
        public int AnQid { get; set; }
        public string AcProfEduc { get; set; }
        public string AcWorker { get; set; }
        public int AnId { get; set; }
    }
}
