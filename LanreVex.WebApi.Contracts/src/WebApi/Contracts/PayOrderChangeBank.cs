/*
 * Identifies a document by AcKey, with new int bank and account numbers and the account text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PayOrderChangeBank
    {
        public string AcKey { get; set; }
        public int BankNo { get; set; }
        public int SubjectAcct { get; set; }
        public string SubjectAcctText { get; set; }
    }
}
