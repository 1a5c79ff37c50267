/*
 * Echoes the document key with the package's id and GUID.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CreatePackageResponse
    {
        public int DocumentKey { get; set; }
        public int PackageId { get; set; }
        public string PackageGuid { get; set; }
    }
}
