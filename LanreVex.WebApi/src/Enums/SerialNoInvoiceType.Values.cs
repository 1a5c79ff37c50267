/*
 * One-letter serial-number document codes; the receive move uses "P", not "R".
 */
namespace LanreVex.WebApi.Enums;

public class SerialNoInvoiceType
{
    public const string MoveIssued = "M";
    public const string MoveReceive = "P";
    public const string Order = "O";
}
