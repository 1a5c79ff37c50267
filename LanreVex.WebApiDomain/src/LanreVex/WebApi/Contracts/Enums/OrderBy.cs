/*
 * Sort codes in ascending and descending pairs per column; ascending codes are the digits 0 to 5
 * and descending codes are letter abbreviations, so all twelve values are distinct.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class OrderBy
{
    public const string AcKeyAsc = "0";
    public const string AcKeyDesc = "AD";

    public const string BuyerAsc = "1";
    public const string BuyerDesc = "BD";

    public const string RecipientAsc = "2";
    public const string RecipientDesc = "RD";

    public const string WarehouseAsc = "3";
    public const string WarehouseDesc = "WD";

    public const string ReferentAsc = "4";
    public const string ReferentDesc = "RFD";

    public const string DeliveryAsc = "5";
    public const string DeliveryDesc = "DD";
}
