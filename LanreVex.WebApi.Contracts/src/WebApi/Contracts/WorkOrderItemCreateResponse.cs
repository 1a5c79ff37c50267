/*
 * Reports one created item: sequence number, key, document type, identifier, and a Success flag
 * with Error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderItemCreateResponse
    {
        public int SeqNo { get; set; }
        public string AcKey { get; set; }
        public string WODocType { get; set; }
        public string Ident { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
    }
}
