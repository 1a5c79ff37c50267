/*
 * Holds short string codes for page kinds as constants.
 */
namespace LanreVex.BackOffice.Enums
{
    public class PageType
    {
        public const string CreateEdit = "CE";
        public const string TableView = "TV";
        public const string CashReport = "CRE";
    }
}
