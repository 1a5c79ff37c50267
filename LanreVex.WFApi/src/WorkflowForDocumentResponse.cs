using System;

namespace LanreVex.WFApi.Contracts
{
    public class WorkflowForDocumentResponse : SendEInvoiceResponse
    {
        public string WorkflowInstanceKeys { get; set; }
        public int DocumentKey { get; set; }
        public string Guid { get; set; }
    }
    /// <summary>
    /// A separate row type holding a document id, form name, permission, marked value and database
    /// name.
    /// </summary>
    public class WorkflowForDocumentItems
    {
        public int anDocumentQId { get; set; }
        public string acFormName { get; set; }
        public string acPermission { get; set; }
        public string acMarked { get; set; }
        public string acDataBaseName { get; set; }
    }
}
