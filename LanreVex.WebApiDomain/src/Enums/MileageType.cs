/*
 * Holds the default mileage type code, four zero characters.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class MileageType
    {
        public const string Default = "0000";
    }
}
