/*
 * Send outcome as a boolean Status with accompanying message text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmailMessageResponse
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }
}
