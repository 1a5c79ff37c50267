/*
 * Holds named string constants for output formats; PDF is the one defined.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    public sealed class PrintFormat
    {
        public const string Pdf = "pdf";
    }
}
