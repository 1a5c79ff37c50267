/*
 * Holds workflow instance numbers and a definition id, an optional count of processed documents, a
 * file name and error messages.
 */
namespace LanreVex.WFApi.Contracts
{
    public class Variables
    {
        public int WorkInst { get; set; }
        public int WorkDefId { get; set; }
        public int WorkInstKey { get; set; }
        public int WorkInstId { get; set; }
        public int? CountProcessedDocs { get; set; }
        public string FileName { get; set; }
        public string ErrorMessages { get; set; }
    }
}
