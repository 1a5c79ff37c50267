/*
 * Maps create, update and delete actions onto the iCalendar method values PUBLISH, REQUEST and
 * CANCEL.
 */
namespace LanreVex.WebApi.Enums
{
    public static class ICalMethod
    {
        public const string Create = "PUBLISH";
        public const string Update = "REQUEST";
        public const string Delete = "CANCEL";
    }
}
