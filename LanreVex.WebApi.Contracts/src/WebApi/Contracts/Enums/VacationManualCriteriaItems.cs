/*
 * Lists the seven names of manually set vacation criteria. The getter returns the same mutable
 * list every time, so a change made by one caller is seen by all.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums
{
    public static class VacationManualCriteriaItems
    {
        public static List<string> Items { get; } = new List<string>
            {
                "HRPIanVacationKids",
                "HRPIanVacationDisab",
                "HRPIanVacationCircum",
                "HRPIanVacationAdditional",
                "HRPIanVacationF1",
                "HRPIanVacationF2",
                "HRPIanVacationF3",
            };
    }
}
