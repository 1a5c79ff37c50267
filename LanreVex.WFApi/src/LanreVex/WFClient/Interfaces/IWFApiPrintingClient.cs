using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WFClient.Interfaces
{
    /// <summary>
    /// Printing, fiscalization and workflow calls of the PaaS API (WFApiPrintingClient).
    /// </summary>
    public interface IWFApiPrintingClient
    {
        void SetApiURL(string apiUrl);
        Task<FiscalizationPaasResponse> FiscalizeInvoice(WFApiData auth, FiscalizationRequest data);
        Task<FiscalizationPaasResponse> RefiscalizeInvoice(WFApiData auth, FiscalizationRequest data);
        Task<string> IssueInvoice(WFApiData auth, FiscalizationRequest data);
        Task<RegisterWorkplaceResponse> RegisterWorkplace(WFApiData auth, RegisterWorkplaceRequest data);
        Task<PrintingErrorResponse> GetPrint(WFApiData auth, PrintingRequest data);
        Task<PrintingErrorResponse> GetPrint(WFApiData auth, PrintingSignatureRequest data);
        Task<PrintingErrorResponse> GetPrintByAcKey(WFApiData auth, PrintingAcKeyRequest data, byte[] Signature);
        Task<bool> PreparePantheon(WFApiData auth, PreparePantheonRequest data);
        Task<bool> CheckFiscConnection(WFApiData auth, string docType);
        Task<PrintingErrorResponse> SendToDocumentation(WFApiData auth, LanreVex.WFApi.Contracts.SendToDocumentationRequest data);
        Task<SendEInvoiceResponse> RunWorkflowByIdentify(WFApiData auth, int identify);
        Task<SendEInvoiceResponse> RunInvoiceWorkflow(WFApiData auth, InvoiceWF data);
        Task<WorkflowForDocumentResponse> RunWorkflowForDocument(WFApiData auth, int? documentId, int workflowId);
        Task<WorkflowForDocumentResponse> RunWorkflowForDocuments(WFApiData auth, int workflowId, List<WorkflowForDocumentItems> items, string database);
    }
}
