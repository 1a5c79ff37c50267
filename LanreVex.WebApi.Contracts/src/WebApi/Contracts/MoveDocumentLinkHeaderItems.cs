/*
 * A row with a key, a view key, a Checked mark held as text, and a decimal amount.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveDocumentLinkHeaderItems
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string Checked { get; set; }

        public decimal ForPay { get; set; }
    }
}
