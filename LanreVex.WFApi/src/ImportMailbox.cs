/*
 * Mailbox codebook row with a required id, a GUID, name, subject and icon, plus optional
 * classification and logins ids.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ImportMailbox : ImportCodebook
    {
        public int AnQID { get; set; }
        public string AcGUID { get; set; }
        public string AcName { get; set; }
        public string AcSubject { get; set; }
        public string AcIcon { get; set; }
        public int? AnClassificationQId { get; set; }
        public int? AnLoginsQId { get; set; }
    }
}
