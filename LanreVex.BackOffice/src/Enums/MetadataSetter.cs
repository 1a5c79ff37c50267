/*
 * Provides field type names and lookup names as static string properties with initial values.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MetadataType
    {
        /// <summary>
        /// These properties have public setters, so an assignment anywhere changes the value for
        /// every later reader in the process.
        /// </summary>
        public static string Date { get; set; } = "ftDate";
        public static string String { get; set; } = "ftString";
        public static string Decimal { get; set; } = "ftCurrency";
    }

    public static class MetadataSetter
    {
        public static string Department { get; set; } = "ltOddelekAct";
        public static string Subject { get; set; } = "ltDobavitelj";
    }
}
