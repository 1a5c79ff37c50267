/*
 * Holds the InsertedFrom code, the single letter W.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class SysParam
    {
        public const string InsertedFrom = "W";
    }
}
