/*
 * Result of confirming a price change: the AcKey, a validity flag and error text.
 */
namespace LanreVex.BackOffice.Models
{
    public class PriceChangeConfirmResponseViewModel
    {
        public string AcKey { get; set; }
        public bool IsValid { get; set; }
        public string Error { get; set; }
    }
}
