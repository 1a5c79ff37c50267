/*
 * Request to add one file, carrying its content as a Base64 string plus a classification id.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AddFileRequest
    {
        public string FileName { get; set; }
        public string DocType { get; set; }
        public string Subject { get; set; }
        public string Base64Content { get; set; }
        public int ClassificationId { get; set; }
    }
}
