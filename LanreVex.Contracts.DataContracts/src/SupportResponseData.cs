/*
 * Pairs an exception id and its text with a response string.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class SupportResponseData
    {
        public string? ExceptionId { get; set; }
        public string? ExceptionText { get; set; }
        public string? Response { get; set; }
    }
}
