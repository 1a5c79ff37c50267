/*
 * Key names held in static fields rather than constants, so they are read at run time.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class AutomapperOptVariables
    {
        public static string Localization = "localization";
        public static string CompanyVATID = "CompanyVATID";
    }
}
