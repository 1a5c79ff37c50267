/*
 * Two login modes: SQLAuth is 0 and HostSupportAuth is 1 by implicit numbering.
 */
namespace LanreVex.BackOffice.Models
{
    public enum AuthenticationType
    {
        SQLAuth,
        HostSupportAuth
    }
}
