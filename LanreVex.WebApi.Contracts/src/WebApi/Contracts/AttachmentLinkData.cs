/*
 * Holds a link key, a display key and an integer document id.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AttachmentLinkData
    {
        public string LinkAcKey { get; set; }

        public string KeyView { get; set; }

        public int DocumentQId { get; set; }
    }
}
