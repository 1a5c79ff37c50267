/*
 * Two public static string keys; not const or readonly, so they can be reassigned.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class AutomapperOptVariables
    {
        public static string Localization = "localization";

        public static string CompanyVATID = "CompanyVATID";
    }
}
