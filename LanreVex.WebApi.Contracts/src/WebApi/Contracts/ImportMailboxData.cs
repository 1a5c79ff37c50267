/*
 * One selectable mailbox row for import, identified by AnQID and the string AcGUID. Its
 * classification and login references stay null when absent.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportMailboxData
    {
        public bool Marked { get; set; }
        public int AnQID { get; set; }
        public string AcGUID { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Icon { get; set; }
        public int? AnClassificationQId { get; set; }
        public int? AnLoginsQId { get; set; }
    }
}
