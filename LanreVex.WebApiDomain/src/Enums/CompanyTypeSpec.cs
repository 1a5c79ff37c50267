/*
 * Holds the one-letter company type code for the car type.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class CompanyTypeSpec
    {
        public const string Car = "C";
    }
}
