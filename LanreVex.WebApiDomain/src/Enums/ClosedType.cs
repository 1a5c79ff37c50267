/*
 * Closed status codes: "Z" marks closed, while not closed uses "F", as CharFlag.False does.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class ClosedType
    {
        public const string Closed = "Z";

        public const string NotClosed = "F";
    }
}
