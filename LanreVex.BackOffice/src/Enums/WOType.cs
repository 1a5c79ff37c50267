/*
 * Work order type codes; repair and service use digits, while assembling, dismantling and
 * composite service use letters.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class WOType
    {
        public const string Repair = "1";
        public const string Service = "2";
        public const string Assembling = "P";
        public const string Dismantling = "R";
        public const string CompositeService = "S";
    }
}
