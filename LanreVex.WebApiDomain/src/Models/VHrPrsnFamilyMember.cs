namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnFamilyMember, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnFamilyMember
    {
        public int AnId { get; set; }
        public string AcUpheld { get; set; }
        public string AcWorker { get; set; }
    }
}
