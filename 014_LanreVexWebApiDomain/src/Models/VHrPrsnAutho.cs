namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnAutho, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnAutho
    {
        public string AcWorker { get; set; }
    }
}
