/*
 * Letter codes for serial number movement, waste and scrap.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SerialNoMoveType
    {
        public const string Movement = "K";
        public const string Waste = "O";
        public const string Scrap = "P";
    }
}
