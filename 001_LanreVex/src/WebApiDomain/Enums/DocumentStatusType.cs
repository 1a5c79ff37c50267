/*
 * Document state codes: O for opened, F for finished.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class DocumentStatusType
    {
        public const string Opened = "O";
        public const string Finished = "F";
    }
}
