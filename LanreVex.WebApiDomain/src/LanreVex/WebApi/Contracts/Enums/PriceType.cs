/*
 * Price type codes in two groups; the one-letter codes overlap values used in other classes, so
 * compare them only within this class.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class PriceType
{
    public const string Pos = "M";
    public const string Wholesale = "P";
    public const string ReceivedBills = "D";
    public const string OrderSuppliers = "OS";
    public const string OrderBuyer = "OB";

    public const string SalePrice = "1";
    public const string WSPrice1 = "2";
    public const string WSPrice2 = "3";
    public const string AdvancePaymentReceived = "AR";
    public const string AdvancePaymentIssued = "AI";
}
