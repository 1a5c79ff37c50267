/*
 * One travel order attachment. Its content can be held both as bytes and as a Base64 string, which
 * are separate properties, and Deleted marks removal.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderAttachment
    {
        public string AcKey { get; set; }
        public int QId { get; set; }
        public string Title { get; set; }
        public string DocName { get; set; }
        public byte[] Bytes { get; set; }
        public string BytesBase64 { get; set; }
        public bool Deleted { get; set; }
        public string FileExtension { get; set; }
    }
}
