/*
 * Names of the manually entered vacation criteria: the kids, disab, circum and additional
 * criteria, plus three numbered ones, F1 to F3.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class ManualCriteriaNames
    {
        public const string VacationKids = "VacationKids";
        public const string VacationDisab = "VacationDisab";
        public const string VacationCircum = "VacationCircum";
        public const string VacationAdditional = "VacationAdditional";
        public const string VacationF1 = "VacationF1";
        public const string VacationF2 = "VacationF2";
        public const string VacationF3 = "VacationF3";
    }
}
