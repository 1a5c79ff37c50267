/*
 * Evaluation set codes: 1 for categories, 2 for grades, and T as a true status flag.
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
