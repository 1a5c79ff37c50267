/*
 * One-letter codes for calendar approval states plus a separate notified marker.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class CalendarApproveStatus
{
    public const string InProgress = "V";
    public const string Approved = "O";
    public const string Rejected = "Z";
    
    public const string Notified = "S";
}
