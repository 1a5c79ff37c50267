/*
 * Arithmetic operation signs stored as one-character strings: plus and minus.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class OperationType
    {
        public const string Addition = "+";
        public const string Subtraction = "-";
    }
}
