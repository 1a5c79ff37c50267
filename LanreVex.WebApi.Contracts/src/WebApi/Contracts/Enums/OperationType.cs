/*
 * Sign characters for adding or subtracting: + and -.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class OperationType
    {
        public const string Addition = "+";
        public const string Subtraction = "-";
    }
}
