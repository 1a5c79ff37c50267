/*
 * Result with a success flag, a resulting key string and error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DuplicateResponse
    {
        public bool Success { get; set; }
        public string AcKey { get; set; }
        public string Error { get; set; }
    }
}
