/*
 * Two-letter work registration event codes: W-prefixed codes for the work lifecycle and O-prefixed
 * codes for operations, plus OW for a pending operation.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class WorkRegEventType
    {
        public const string WorkActivate = "WA";
        public const string WorkPause = "WP";
        public const string WorkContinue = "WC";
        public const string WorkDone = "WD";

        public const string OperationStart = "OB";
        public const string OperationPause = "OP";
        public const string OperationContinue = "OC";
        public const string OperationEnd = "OE";

        public const string PendingOperation = "OW";
    }
}
