/*
 * Contract for daily wage codes, their values and mileage rates. Wages are paged and looked up by
 * code, while values and mileage use dedicated update and delete request types. The delete calls
 * return the entity type rather than a status. Import has a read call taking a token, input type
 * and localization, and a submit call taking a token and an ImportDailyWagesRequest.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IDailyWagesService
    {
        Task<PagedResult<DailyWage>> GetAllDailyWages(PagedRequest data);
        Task<DailyWageDetails> GetDailyWageByCode(string dailyWageCode);
        Task<StatusResponse> AddDailyWage(DailyWageDetails model);
        Task<StatusResponse> UpdateDailyWage(DailyWageDetails model);
        Task<DailyWage> DeleteDailyWage(string dailyWageCode);
        Task<StatusResponse> AddDailyWageValue(DailyWageValue dailyWageValue);
        Task<StatusResponse> UpdateDailyWageValue(UpdateDailyWageValue model);
        Task<DailyWageValue> DeleteDailyWageValue(DeleteDailyWageValue model);
        Task<List<Mileage>> GetMileage();
        Task<StatusResponse> AddMileage(Mileage mileage);
        Task<StatusResponse> UpdateMileage(UpdateMileage model);
        Task<Mileage> DeleteMileage(DeleteMileage model);
        Task<List<ImportDailyWageData>> GetImportDailyWages(string token, int inputType, string localization);
        Task<bool> ImportDailyWages(string token, ImportDailyWagesRequest data);
    }
}
