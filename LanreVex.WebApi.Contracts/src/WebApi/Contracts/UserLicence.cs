/*
 * Holds UserId, Code and Name strings, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserLicence
    {
        public string UserId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
