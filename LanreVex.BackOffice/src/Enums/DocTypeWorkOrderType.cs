/*
 * String codes for a work order type, including a combined "X" value.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class DocTypeWorkOrderType
    {
        public const string SE = "S";
        public const string MF = "M";
        public const string Both = "X";
    }
}
