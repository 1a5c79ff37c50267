/*
 * Closed-state codes: Z for closed, F for not closed.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class ClosedType
    {
        public const string Closed = "Z";
        public const string NotClosed = "F";
    }
}
