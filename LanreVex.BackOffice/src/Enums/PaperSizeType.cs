/*
 * Printer format keys for A4, 80 millimetre and 58 millimetre paper.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class PaperSizeType
    {
        public const string A4 = "printer_A4";
        public const string mm80 = "printer_80";
        public const string mm58 = "printer_58";
    }
}
