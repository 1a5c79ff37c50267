/*
 * Holds a message string and a separate error string.
 */
namespace LanreVex.WFApi.Contracts
{
    public class TestConnectionResult
    {
        public string Message { get; set; }
        public string Error { get; set; }
    }
}
