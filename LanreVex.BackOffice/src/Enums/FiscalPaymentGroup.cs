namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Skupina fiskalnih placil
    /// </summary>
    public static class FiscalPaymentGroup
    {
        /// <summary>Gotovinsko plačilo</summary>
        public const string Cash = "G";
        /// <summary>Plačilo s kreditno karticio</summary>
        public const string Card = "K";
        /// <summary>Plačilo s ceki</summary>
        public const string Check = "C";
        /// <summary>Plačilo na transakcijski račun</summary>
        public const string Transaction = "T";
        /// <summary>Ostalo</summary>
        public const string Other = "O";
    }
}
