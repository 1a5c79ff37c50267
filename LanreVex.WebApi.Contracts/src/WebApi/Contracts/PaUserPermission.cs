/*
 * Permission entry with a Parent string and a description.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaUserPermission
    {
        public string Permission { get; set; }
        public string Parent { get; set; }
        public string Description { get; set; }
    }
}
