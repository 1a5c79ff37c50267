/*
 * Asks for a titled package on a document, giving the document type and subject.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CreatePackageRequest
    {
        public int DocumentKey { get; set; }
        public string PackageTitle { get; set; }
        public string DocumentType { get; set; }
        public string DocumentSubject { get; set; }
    }
}
