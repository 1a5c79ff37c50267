/*
 * Codes for evaluation categories and grades, and the T status.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class SetEvalTypes
    {
        public const string Categories = "1";
        public const string Grades = "2";
        public const string TrueStatus = "T";
    }
}
