namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Status fiskalne blagajne
    /// </summary>
    public static class FiscalStatus
    {
        /// <summary>Čeka se fiskalizacija</summary>
        public const string Fiscalized = "4";
        /// <summary>Fiskaliziraj kasnej - PA_CASHREGISTER : POSTLATER</summary>
        public const string AvoidFiscalization = "0";
        /// <summary>Fiskaliziraj</summary>
        public const string Fiscalize = "Y";
        /// <summary>Ne fiskaliziraj</summary>
        public const string DontFiscalize = "N";
    }
}
