/*
 * Request body carrying one Username string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class VerifyUsernameRequestDto
    {
        public string Username { get; set; }
    }
}
