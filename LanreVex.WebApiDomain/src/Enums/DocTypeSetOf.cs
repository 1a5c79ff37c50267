/*
 * One-letter set codes for document types; S and F carry only their letter as name.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class DocTypeSetOf
    {
        public const string Order = "N";

        public const string S = "S";

        public const string WorkOrder = "D";

        public const string F = "F";
    }
}
