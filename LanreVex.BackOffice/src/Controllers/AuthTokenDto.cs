/*
 * Holds an authentication token result as plain settable properties and has no logic of its own.
 * It is visible only inside its assembly.
 */
namespace LanreVex.BackOffice.Controllers
{
    internal class AuthTokenDto
    {
        public int Status { get; set; }
        public string Token { get; set; }
        public string DefaultLanguage { get; set; }
        public bool IsDemo { get; set; }
        public SELTATIX.Contracts.Enums.Localization.Code DatabaseLocalization { get; set; }
        public bool IsInServerFiscalization { get; set; }
    }
}
