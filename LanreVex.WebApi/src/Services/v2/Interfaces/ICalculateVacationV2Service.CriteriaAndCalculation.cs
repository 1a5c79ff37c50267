/*
 * Declares the vacation calculation contract: a paged vacation query driven by a filter request
 * and a user id, reads for criteria, the calculation year and several lookups, and two calculation
 * calls. Both calculation calls take the same VacationCreateRequest and user id but return
 * different element types.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using Microsoft.AspNetCore.Mvc;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICalculateVacationV2Service
    {
        PagedResult<PrsnVacation> Get([FromQuery] VacationFilterRequest request, int userId);
        IEnumerable<string> GetAutomaticCriteria(string criteria);
        IEnumerable<ManualCriteria> GetManualCriteria();
        int GetCalculationYear();
        /// <summary>
        /// Callers going through this interface get false for an omitted setAvatar, whatever
        /// default an implementation declares.
        /// </summary>
        List<EmployeeFilterData> GetEmployeesLookup(string search, bool setAvatar = false);
        IEnumerable<string> GetCalculationCriteriaLookup();
        IEnumerable<SetCalendarAbsence> GetAbsenceTypes(string search = "");
        IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "");
        /// <summary>
        /// Shares its parameters with CalculateVacation, so one request object can be passed to
        /// either call.
        /// </summary>
        IEnumerable<VacationProportional> ProportionalCalculateVacation(VacationCreateRequest request , int userId);
        IEnumerable<string> CalculateVacation(VacationCreateRequest request , int userId);
    }
}
