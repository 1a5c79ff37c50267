/*
 * Code of the day measurement unit, kept as a string constant.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MeusurementUnitTypes
    {
        public const string Day = "DAN";
    }
}
