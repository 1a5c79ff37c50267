/*
 * Returns the file content as a byte array alongside an error string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AttachmentDownloadResponse
    {
        public byte[] Byte { get; set; }

        public string Error { get; set; }
    }
}
