/*
 * Single-letter and digit codes that select which date a due date is calculated from.
 */
namespace LanreVex.BackOffice.Enums
{
    public class CalcDueDateType
    {
        public const string TaxDate = "R";
        public const string Date = "D";
        public const string InvoiceDate = "I";
        public const string DateDoc1 = "1";
        public const string DateDoc2 = "2";
    }
}
