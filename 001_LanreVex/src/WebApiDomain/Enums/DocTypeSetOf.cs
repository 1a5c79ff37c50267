/*
 * Document set codes; the member S is named only by its own letter.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class DocTypeSetOf
    {
        public const string Order = "N";
        public const string S = "S";
        public const string WorkOrder = "D";
    }
}
