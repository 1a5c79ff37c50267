/*
 * Evaluation setting codes: 1 categories, 2 grades, and T as the true status flag.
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
