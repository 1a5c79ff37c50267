/*
 * Pairs a string key with a flag for delete permission.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class DeletePermissionResponse
    {
        public string AcKey { get; set; }

        public bool AnPermissionDelete { get; set; }
    }
}
