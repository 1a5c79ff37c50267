namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the result of pRW_WorkRegCommitWork, with the columns its callers use.
    /// </summary>
    public class SpWorkRegCommitWork
    {
        public double anRepairQty { get; set; }
    }
}
