/*
 * Holds the separator placed between parts of a Select2 display text: a vertical bar with one
 * space on each side.
 */
namespace LanreVex.BackOffice.Enums 
{
    public sealed class Select2Symbols 
    {
        public const string Delimiter = " | ";
    }
}
