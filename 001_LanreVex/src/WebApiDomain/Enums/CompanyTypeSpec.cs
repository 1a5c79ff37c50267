/*
 * Holds a single company type specifier code: C for car.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class CompanyTypeSpec
    {
        public const string Car = "C";
    }
}
