/*
 * Fixed string codes for work regulation: approval statuses, reserved calendar codes, entry group
 * codes, workflow definition ids and entry types. All are plain string constants compared by exact
 * value.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Statuses for calendar day approvals.
    /// </summary>
    public class CalendarApproveStatus
    {
        /// <summary>
        /// One-letter status codes, stored and compared as exact strings.
        /// </summary>
        public const string InProgress = "V";
        public const string Approved = "O";
        public const string Rejected = "Z";
        public const string Notified = "S";
    }

    /// <summary>
    /// All reserved calendar codes.
    /// </summary>
    public class CalendarCodes
    {
        /// <summary>
        /// These are three-character strings in which leading zeros count, so "001" and "1" are
        /// different codes.
        /// </summary>
        public const string Company = "000";
        public const string Department = "001";
        public const string Job = "002";
        public const string Plan = "200";
        public const string Absence = "201";
        public const string ActualWork = "202";
        public const string Employment = "220";
        public const string TravelOrder = "400";
        public const string Belonging = "900";

        /// <summary>
        /// These codes mix letters and digits, unlike the all-digit codes above.
        /// </summary>
        public const string Themis = "T01";
        public const string Holidays = "P00";
    }

    public sealed class CalendarEntryGroupCode
    {
        /// <summary>
        /// Single-letter group codes for calendar entries.
        /// </summary>
        public const string Snacks = "M";
        public const string BreakOuts = "O";
    }

    public class WorkflowDefinitionIdentifier
    {
        /// <summary>
        /// Fixed identifiers written in uppercase. Guid.ToString() yields lowercase, so a string
        /// compared with == only matches after the same uppercase formatting, or after both sides
        /// are parsed as Guid.
        /// </summary>
        public const string Absence = "A46E9F87-19EF-4AED-BA21-457E4D6FD622";
        public const string TravelOrders = "7C4465FA-C9DC-475B-AA04-55B152792EAA";
    }

    /// <summary>
    /// Constants for work regulation entry type. 
    /// </summary>
    public sealed class WorkHourEntryType
    {
        /// <summary>
        /// Entry type codes are digit strings, not ints.
        /// </summary>
        public const string EntryTypes = "6";
        public const string Absences = "0";
        public const string Employees = "2";
    }
}
