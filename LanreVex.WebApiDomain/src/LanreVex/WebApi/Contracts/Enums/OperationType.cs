/*
 * Plus and minus signs that mark addition or subtraction.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public  static class OperationType
    {
        public const string Addition = "+";
        public const string Subtraction = "-";
    }
}
