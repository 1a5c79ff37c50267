/*
 * User summary with name parts and two boolean flags, IsActive and IsGDPR.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class UserData
    {
        public int Id { get; set; }

        public string? Username { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public bool IsActive { get; set; }

        public bool IsGDPR { get; set; }
    }
}
