/*
 * Request body carrying one Username string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserActivateRequestDto
    {
        public string Username { get; set; }
    }
}
