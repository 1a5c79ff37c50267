/*
 * Ident settings states: backup or renew.
 */
namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2;

public static class IdentSettingsState
{
    public const string Backup = "backup";
    public const string Renew = "renew";
}
