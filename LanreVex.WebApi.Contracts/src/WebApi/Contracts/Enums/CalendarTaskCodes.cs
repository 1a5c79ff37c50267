/*
 * Holds the two calendar task codes as three-digit, zero-padded strings.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class CalendarTaskCodes
    {
        public const string LegalDocument = "019";
        public const string LegalEvent = "020";
    }
}
