/*
 * Carries a result key, AcKey, and an Error message string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CashRegCreFromMoveResponse
    {
        public string AcKey { get; set; }
        public string Error { get; set; }
    }
}
