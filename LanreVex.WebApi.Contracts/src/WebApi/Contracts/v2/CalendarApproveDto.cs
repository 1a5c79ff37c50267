/*
 * Carries one calendar request for approval: worker, leader, request and absence type, time span,
 * both comments, status and picture data. Every field except AnQId is nullable.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2;

public class CalendarApproveDto
{
    public int AnQId { get; set; }
    public string? Worker { get; set; }
    public string? Leader { get; set; }
    public string? TypeOfRequest { get; set; }
    public string? AbsenceType { get; set; }
    public DateTime? DateTimeFrom { get; set; }
    public DateTime? DateTimeTo { get; set; }
    public string? WorkerComment { get; set; }
    public string? LeaderComment { get; set; }
    /// <summary>
    /// Status starts as an empty string, not null, though null is still allowed.
    /// </summary>
    public string? Status { get; set; } = string.Empty;
    public DateTime? RequestDateTime { get; set; }
    public string? ProfilePicture { get; set; }
    public string? Avatar { get; set; }
    public int? OvertimeReason { get; set; }
    public string? Location { get; set; }
    public string? Address { get; set; }
}
