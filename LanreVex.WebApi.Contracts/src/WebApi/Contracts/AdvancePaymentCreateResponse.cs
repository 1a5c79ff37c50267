/*
 * Returns the resulting key, a status and error text, all as plain strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AdvancePaymentCreateResponse
    {
        public string AcKey { get; set; }

        public string Status { get; set; }

        public string Error { get; set; }
    }
}
