/*
 * One selectable row of a daily wage import. Marked flags the row, and Value is kept as a string
 * rather than a decimal.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportDailyWageData
    {
        public bool Marked { get; set; }
        public string DailyWage { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Currency { get; set; }
    }
}
