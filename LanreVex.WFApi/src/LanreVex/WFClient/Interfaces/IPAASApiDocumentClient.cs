using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WFClient.Interfaces
{
    /// <summary>
    /// Document, attachment and service calls of the PaaS API (PAASApiDocumentClient).
    /// </summary>
    public interface IPAASApiDocumentClient
    {
        Task<CreateDocumentResponse> CreateNewDocument(WFApiData auth, CreateDocumentRequest data);
        Task<CreateAttachmentResponse> CreateNewAttachment(WFApiData auth, CreateAttachmentRequest data, byte[] file);
        Task<CreateAttachmentResponse> UpdateAttachment(WFApiData auth, UpdateAttachmentRequest data, byte[] file);
        Task<bool> DeleteDocumentAttachment(WFApiData auth, DocumentPrintingRequest data);
        Task<DocumentAttachmentsResponse> GetDocumentAttachments(WFApiData auth, string documentKey);
        Task<PrintingErrorResponse> GetDocumentAttachmentPrint(WFApiData auth, DocumentPrintingRequest data);
        Task<GetMetaDataResponse> GetMetaData(WFApiData auth, string lookupType);
        Task<RegisterWorkplaceCashResponse> RegisterWorkplaceCash(WFApiData auth, RegisterWorkPlaceCashRequest data);
        Task<bool> Echo(WFApiData auth);
        Task<UpdateInfoResponse> UpdateInfo(WFApiData auth, string paasApiURL);
        Task<UpdateTaxRatesResponse> UpdateTaxRates(WFApiData auth);
    }
}
