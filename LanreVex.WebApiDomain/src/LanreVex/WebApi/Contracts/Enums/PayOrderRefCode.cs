/*
 * Two reference code values for pay orders, RF and NCR.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class PayOrderRefCode
{
    public const string Rf = "RF";
    public const string Ncr = "NCR";
}
