/*
 * Declares lookups over VHrPrsnAutho and VHrPrsnTrvlAutho data. These cover single records by id,
 * worker or user id, searches that take a term and an active-only flag, leader-scoped lists, and
 * previous/next navigation. Members that return IQueryable let callers add paging and sorting
 * before execution. The List and IEnumerable members return results whose shape is already fixed.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IvhrPrsnManager
    {
        VHrPrsnAutho GetById(string id);

        VHrPrsnTrvlAutho GetByIdAndDocTypeTrvl(string id, string acDocType);

        IQueryable<VHrPrsnTrvlAutho> GetTrvlAutho();

        TravelOrder GetTrvlAuthoWithJob(string worker);

        /// <summary>
        /// Both parameters are optional, so a call with no arguments does not ask for active-only
        /// filtering.
        /// </summary>
        IQueryable<VHrPrsnAutho> GetWorkersLookupItems(string searchTerm = "", bool getActiveWorkersOnly = false);

        IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false);

        IQueryable<VHrPrsnAutho> GetAllWorkers(string searchTerm = "");

        IQueryable<VHrPrsnAutho> GetLeaderWorkersLookupItems(string worker, int userId, string searchTerm = "");

        /// <summary>
        /// Every parameter is optional. Because userId is nullable, callers can leave it out
        /// instead of passing a placeholder number.
        /// </summary>
        List<EmployeeFilterData> GetFilterDropdownData(string worker = null, int? userId = null, bool personOnlyLeader = false, bool hasOwnDataPermission = false, bool setAvatar = false, bool travelOrderOnlyLeader = false);

        IQueryable<VHrPrsnAutho> GetAll(EmployeePagedRequest data);

        IEnumerable<VHrPrsnAutho> GetWorkersForEvaluation();

        List<VHrPrsnAutho> AbsenceControlForWorkers(List<string> workers);

        List<string> GetLeaderWorkersCodes(string worker);

        IEnumerable<VHrPrsnTrvlAutho> GetTrvlAllWorkers(string docType);

        int GetActiveEmployeesCount(string acWorker);

        IQueryable<VHrPrsnAutho> GetEmployeesSideContent(EmployeePagedRequest data);

        VHrPrsnAutho GetByWorker(string Worker);

        VHrPrsnAutho GetByUserId(int userId);

        VHrPrsnAutho GetFirstEmployee();

        /// <summary>
        /// Returns a string for the neighbouring worker, and isPrevious picks which direction to
        /// step from the given worker.
        /// </summary>
        string GetNeighbourWorker(string worker, bool isPrevious);
    }
}
