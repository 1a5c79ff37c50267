/*
 * Converts vacation minutes to days and totals a person's vacation components.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Helpers
{
    public static class CalculateVacationHelper
    {
        /// <summary>
        /// Integer division by 480 minutes per day, so 1000 minutes gives 2. Null minutes give 0,
        /// not null.
        /// </summary>
        public static int? CalculateToWorkingDays(int? minutes)
        {
            return minutes == null ? 0 : minutes / 480;
        }

        public static int Calculate(VHrPrsnVacation src)
        {
            // A missing component counts as zero, so the total is never null.
            return (src.AnVacationLOS ?? 0) +
                (src.AnVacationjob ?? 0) +
                (src.AnVacationKids ?? 0) +
                (src.AnVacationDisab ?? 0) +
                (src.AnVacationCircum ?? 0) +
                (src.AnVacationAdditional ?? 0) +
                (src.AnVacationF1 ?? 0) +
                (src.AnVacationF2 ?? 0) +
                (src.AnVacationF3 ?? 0) +
                (src.AnVacationCorr ?? 0);
        }
    }
}
