/*
 * Mailbox lookup row: an integer Qid, a name and a subject.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MnMailBoxLookupItems
    {
        public int Qid { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
    }
}
