/*
 * Sends both the new and the old currency code, with the key and a type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ChangeMoveCurrencyRequest
    {
        public string AcKey { get; set; }

        public string Currency { get; set; }

        public string OldCurrency { get; set; }

        public string Type { get; set; }
    }
}
