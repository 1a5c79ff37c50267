/*
 * Same shape as the item create response: sequence number, key, document type, identifier, Success
 * flag and Error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderReceiveDataResponse
    {
        public int SeqNo { get; set; }
        public string AcKey { get; set; }
        public string WODocType { get; set; }
        public string Ident { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
    }
}
