/*
 * Identifies a file by its attachment id and document key, both ints.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetFileRequest
    {
        public int AttachmentId { get; set; }
        public int DocumentKey { get; set; }
    }
}
