/*
 * Lower-case state strings for ident settings: backup or renew.
 */
namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2
{
    public static class IdentSettingsState
    {
        public const string Backup = "backup";
        public const string Renew = "renew";

    }
}
