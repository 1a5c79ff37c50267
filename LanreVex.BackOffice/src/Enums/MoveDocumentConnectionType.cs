/*
 * One-letter codes telling whether a link points at items or at a whole document.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MoveDocumentConnectionType
    {
        public const string Items = "I";
        public const string Document = "D";
    }
}
