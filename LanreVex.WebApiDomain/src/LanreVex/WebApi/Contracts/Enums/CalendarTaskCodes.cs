/*
 * Three-digit task codes kept as strings so leading zeros survive.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class CalendarTaskCodes
{
    public const string LegalDocument = "019";
    public const string LegalEvent = "020";
}
