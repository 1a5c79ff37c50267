/*
 * Result of sending an e-invoice: workflow key, error text, a string list, a nested variables
 * object and an optional next task id. PaasVariables holds integer workflow ids, an optional
 * processed-document count, a file name and error messages.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaasSendEInvoiceResponse
    {
        public string WorkflowInstanceKey { get; set; }

        public string Error { get; set; }

        public List<string> I { get; set; }

        public PaasVariables Variables { get; set; }

        public int? NextTaskId { get; set; }
    }

    public class PaasVariables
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
