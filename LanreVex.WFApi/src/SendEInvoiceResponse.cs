using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    /// <summary>
    /// Result of sending an e-invoice with the instance key, error text and variables.
    /// </summary>
    public class SendEInvoiceResponse
    {
        public string WorkflowInstanceKey { get; set; }
        public string Error { get; set; }
        public List<string> I { get; set; }
        public Variables Variables { get; set; }
    }
}
