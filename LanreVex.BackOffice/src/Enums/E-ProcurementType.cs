/*
 * Groups string codes for e-procurement settings as constants: two posting types, three identifier
 * types and four mailbox types.
 */
namespace LanreVex.BackOffice.Enums
{
    public class EPEPostingType
    {
        /// <summary>
        /// Posting types are lowercase hyphenated words, unlike the single-letter codes in the
        /// other two classes.
        /// </summary>
        public const string VatRateInvoice = "vat-rate-invoice";
        public const string LineItemInvoice = "line-item-invoice";
    }

    public class EPIdentType
    {
        public const string IdentTypeD = "D"; // domain
        public const string IdentTypeI = "I"; // global identifier
        public const string IdentTypeS = "S"; // subject
    }

    public class EPMailboxParams
    {
        public const string MailboxTypeP = "P"; // physical mailboxes
        public const string MailboxTypeI = "I"; // internal magament of inputs
        public const string MailboxTypeC = "C"; // client
        public const string MailboxTypeE = "E"; // equipment
    }
}
