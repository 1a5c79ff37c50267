/*
 * Email to send: one sender, an array of recipients, a subject and the body.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmailMessageRequest
    {
        public string EmailFrom { get; set; }
        public string[] EmailTo { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}
