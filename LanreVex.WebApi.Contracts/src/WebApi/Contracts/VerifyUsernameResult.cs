/*
 * Result with a Valid flag and an Error string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class VerifyUsernameResult
    {
        public string Error { get; set; }
        public bool Valid { get; set; }
    }
}
