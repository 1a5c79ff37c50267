/*
 * Two-letter serial number codes combining issue (I) and receiving (P) in each order.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class SerialNoWOType
{
    public const string IssueIssue = "II";
    public const string IssueReceiving = "IP";
    public const string ReceivingReceiving = "PP";
    public const string ReceivingIssue = "PI";
}
