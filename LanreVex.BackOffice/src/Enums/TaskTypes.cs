/*
 * Lowercase string codes for the two task kinds, approve and forward.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class TaskTypes
    {
        public const string Approve = "approve";
        public const string Forward = "forward";
    }
}
