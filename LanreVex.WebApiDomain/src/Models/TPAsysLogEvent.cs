/*
 * Holds one log event record as a flat set of settable properties with no behavior: strings for
 * text fields, nullable ints, DateTime and TimeSpan values for optional numbers and times, and a
 * single non-nullable int.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public class TPAsysLogEvent
{
    public string acAppl { get; set; }

    public int? anUserId { get; set; }

    public DateTime? adTime { get; set; }

    public int? anHelpContext { get; set; }

    public string acType { get; set; }

    public string acSetOf { get; set; }

    public string acHostName { get; set; }

    public string acDatabaseName { get; set; }

    public string acValue { get; set; }

    public string acAutorization { get; set; }

    public string acDocType { get; set; }

    public string acCaption { get; set; }

    public string acOSUser { get; set; }

    public string acClassName { get; set; }

    public string acNavigatorValue { get; set; }

    public string acTreeListSelValue { get; set; }

    public string acEventDescr { get; set; }

    /// <summary>
    /// This is the only non-nullable member, so it reads 0 until assigned, and 0 cannot be told
    /// apart from an unset value.
    /// </summary>
    public int anQId { get; set; }

    public int? anRevision { get; set; }

    public string acGUID { get; set; }

    public int? anGroup { get; set; }

    public string acGroup { get; set; }

    public string acDatasetName { get; set; }

    public string acOwnerName { get; set; }

    /// <summary>
    /// Both durations are nullable TimeSpans, so a missing timing stays null rather than
    /// TimeSpan.Zero.
    /// </summary>
    public TimeSpan? adDuration { get; set; }

    public TimeSpan? adDurationTotal { get; set; }

    public string acParams { get; set; }

    public int? anRecords { get; set; }

    public int? anThreadId { get; set; }
}
