/*
 * Fiscalization states as digit strings from 0 to 4. Being strings, they compare as text, not as
 * ordered numbers.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class FiscalStatus
    {
        public const string IgnoreFiscalization = "0";
        public const string AcceptFiscalization = "1";
        public const string ControlCodeAssigned = "2";
        public const string FailedToSendToFURS = "3";
        public const string Fiscalized = "4";
    }
}
