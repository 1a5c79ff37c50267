/*
 * Counts of work orders per status, plus All; nothing here enforces that All equals the sum of the
 * other counts.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderStatusTotals
    {
        public int All { get; set; }
        public int Planned { get; set; }
        public int Opened { get; set; }
        public int Reserved { get; set; }
        public int Released { get; set; }
        public int InProgress { get; set; }
        public int PartialyFinished { get; set; }
        public int Finished { get; set; }
    }
}
