/*
 * Declares maintenance of daily wages, their values and mileage. Each add and update takes the
 * acting userId, and value and mileage updates take dedicated Update models rather than the
 * returned type.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IDailyWagesV2Service
    {
        List<DailyWage> GetAllDailyWages();

        DailyWageDetails AddDailyWage(DailyWageDetails dailyWage, int userId);
        DailyWageDetails UpdateDailyWage(DailyWageDetails dailyWage, int userId);

        DailyWageValue AddDailyWageValue(DailyWageValue dailyWageValue, int userId);
        DailyWageValue UpdateDailyWageValue(UpdateDailyWageValue model, int userId);

        Mileage AddMileage(Mileage mileage, int userId);
        Mileage UpdateMileage(UpdateMileage model, int userId);

        DailyWageDetails GetDailyWageByCode(string dailyWageCode);
        DailyWage DeleteDailyWage(string dailyWageCode);
        /// <summary>
        /// A daily wage value is identified by the dailyAllow string together with a date.
        /// </summary>
        DailyWageValue DeleteDailyWageValue(string dailyAllow, System.DateTime date);

        List<Mileage> GetMileage();

        /// <summary>
        /// Mileage entries are identified by date alone.
        /// </summary>
        Mileage DeleteMileage(System.DateTime date);
    }
}
