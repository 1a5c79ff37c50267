/*
 * Two reference codes for pay orders, stored as upper-case strings.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class PayOrderRefCode
    {
        public const string Rf = "RF";
        public const string Ncr = "NCR";
    }
}
