/*
 * Single-digit payment type codes from 0 to 6, kept as strings rather than numbers.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class PaymentTypeRs
{
    public const string Other = "0";
    public const string Cash = "1";
    public const string Card = "2";
    public const string Check = "3";
    public const string WireTransfer = "4";
    public const string Voucher = "5";
    public const string MobileMoney = "6";
}
