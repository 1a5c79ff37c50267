namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    ///     Predstavlja mogucnost da se na jednoj strani coduju 2 stvari, obicno na Materijal i Robu
    /// </summary>
    public static class ProductCodelistType
    {
        // ŠIFRANTI – IDENTI
        public const string Idents = "Idents";

        // ŠIFRANICI – NAZIVI
        public const string Classifications = "Classifications";  // Robe
        /// <summary>
        /// Every value equals the member's own name.
        /// </summary>
        public const string AccountingTypes = "AccountingTypes";

        // JEDINICE MERE – NAZIVI,Materijala
        public const string MainMeasurementUnits = "MainMeasurementUnits"; // Osnovne JM Materijala

        // CARINSKI TARIFNI BROJEVI Robe
        public const string CustomsTariffs = "CustomsTariffs";

        // POREKLO 
        public const string DutyCodeList = "DutyCodeList";
    }
}
