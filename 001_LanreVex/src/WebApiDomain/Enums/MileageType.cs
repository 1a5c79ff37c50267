/*
 * Holds the default mileage code, a string of four zeros.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class MileageType
    {
        public const string Default = "0000";
    }
}
