/*
 * Codes for legal and task event kinds, their legal event and legal task variants, and a legal
 * task template code.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class EventTypes
    {
        public const string Legal = "L";
        public const string Task = "T";
        public const string LegalEvent = "LEV";
        public const string LegalTask = "LTA";
        public const string LegalTaskTemplateCode = "019";
    }
}
