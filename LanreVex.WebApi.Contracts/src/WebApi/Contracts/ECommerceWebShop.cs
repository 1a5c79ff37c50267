/*
 * Web shop entry with numeric id, name, description, a linked mailbox id and text, and a subject
 * identifier.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ECommerceWebShop
    {
        public int AnQid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int MailboxQid { get; set; }
        public string MailboxText { get; set; }
        public string SubjectId { get; set; }
    }
}
