/*
 * States, for one AcKey, whether delete permission is granted.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class DeletePermissionResponse
    {
        public string AcKey { get; set; }
        public bool AnPermissionDelete { get; set; }
    }
}
