/*
 * Holds InsertedFrom, the one-letter value W.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class SysParam
    {
        public const string InsertedFrom = "W";
    }
}
