/*
 * Manages daily wages, their dated values and mileage entries, each with its own list, add, update
 * and delete calls. Adds and updates take the caller's userId. Updates of values and mileage take
 * dedicated update models instead of the entity type.
 */
using LanreVex.WebApi.Contracts;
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
        /// <summary>
        /// Daily wages are addressed by their code string here and in GetDailyWageByCode.
        /// </summary>
        DailyWage DeleteDailyWage(string dailyWageCode);
        /// <summary>
        /// A wage value is identified by the pair of dailyAllow and date.
        /// </summary>
        DailyWageValue DeleteDailyWageValue(string dailyAllow, DateTime date);
        List<Mileage> GetMileage();
        /// <summary>
        /// A mileage entry is identified by its date alone.
        /// </summary>
        Mileage DeleteMileage(DateTime date);
    }
}
