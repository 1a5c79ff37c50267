/*
 * Codes for SE or MF production, with X standing for both.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class ProdWOType
    {
        public const string SE = "S";
        public const string MF = "M";
        public const string Both = "X";
    }
}
