/*
 * Plain settable data holder with three text values and an integer that starts at 300.
 */
namespace LanreVex.WFApi.Contracts
{
    public class RejectInvoiceWF
    {
        public string WorkflowKey { get; set; }

        public string DocumentQId { get; set; }

        public string Note { get; set; }

        public int MaxDuration { get; set; } = 300;
    }
}
