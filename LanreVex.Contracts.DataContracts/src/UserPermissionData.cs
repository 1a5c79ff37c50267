/*
 * Permission identified by id, with a name and a description.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class UserPermissionData
    {
        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }
    }
}
