/*
 * Result data with a success flag and a message string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DisconnectSubcaseResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
