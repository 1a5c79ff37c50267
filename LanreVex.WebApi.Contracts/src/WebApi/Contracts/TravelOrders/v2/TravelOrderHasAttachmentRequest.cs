/*
 * Asks whether the document with AcKey has an attachment named FileName.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderHasAttachmentRequest
    {
        public string AcKey { get; set; }
        public string FileName { get; set; }
    }
}
