/*
 * Declares vacation calculation. It has a paged vacation query, automatic and manual criteria, the
 * calculation year, and lookups for employees, criteria, absence types and employment statuses.
 * There are two calculation modes, and both take a VacationCreateRequest and the acting user's id.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICalculateVacationV2Service
    {
        /// <summary>
        /// The result is paged, and the request parameter carries the MVC FromQuery attribute.
        /// </summary>
        PagedResult<PrsnVacation> Get([FromQuery] VacationFilterRequest request, int userId);
        IEnumerable<string> GetAutomaticCriteria(string criteria);
        IEnumerable<ManualCriteria> GetManualCriteria();
        int GetCalculationYear();
        List<EmployeeFilterData> GetEmployeesLookup(string search, bool setAvatar = false);
        IEnumerable<string> GetCalculationCriteriaLookup();
        IEnumerable<SetCalendarAbsence> GetAbsenceTypes(string search = "");
        IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "");
        /// <summary>
        /// Returns VacationProportional items, while CalculateVacation below takes the same inputs
        /// but returns strings.
        /// </summary>
        IEnumerable<VacationProportional> ProportionalCalculateVacation(VacationCreateRequest request, int userId);
        IEnumerable<string> CalculateVacation(VacationCreateRequest request, int userId);
    }
}
