/*
 * One-letter document type codes; FiscalGroupMnType.GetGroupTypesByDocType compares a code against
 * Retail and Wholesale to choose a payment group list.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class DocumentTypeAcType
{
    public const string Retail = "M";
    public const string Wholesale = "I";
    public const string Supply = "P";
    public const string AdvancePayment = "A";
    public const string ReceivedPrepayment = "G";
    public const string Transfer = "E";
    public const string PriceChange = "C";
    public const string Inventory = "N";
}
