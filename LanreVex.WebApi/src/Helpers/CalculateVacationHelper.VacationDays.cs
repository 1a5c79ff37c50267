/*
 * Computes vacation-day values: a minute count converted to whole working days, and the total of a
 * VHrPrsnVacation record's ten AnVacation components.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi.Helpers
{
    public static class CalculateVacationHelper
    {
        public static int? CalculateToWorkingDays(int? minutes)
        {
            if (minutes == null)
                return 0;

            // A null count yields 0, not null; int? division truncates, so 1000 minutes / 480
            // gives 2.
            return Convert.ToInt32(minutes / 480);
        }

        public static int Calculate(VHrPrsnVacation src)
        {
            // Missing components count as zero before the sum is cast to int.
            return (int)(src.AnVacationLOS.GetValueOrDefault() +
           src.AnVacationjob.GetValueOrDefault() +
           src.AnVacationKids.GetValueOrDefault() +
           src.AnVacationDisab.GetValueOrDefault() +
           src.AnVacationCircum.GetValueOrDefault() +
           src.AnVacationAdditional.GetValueOrDefault() +
           src.AnVacationF1.GetValueOrDefault() +
           src.AnVacationF2.GetValueOrDefault() +
           src.AnVacationF3.GetValueOrDefault() +
           src.AnVacationCorr.GetValueOrDefault());
        }
    }
}
