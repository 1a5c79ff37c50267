/*
 * Reads employees through two view shapes, VHrPrsnAutho and VHrPrsnTrvlAutho, and most of the
 * travel-shape members take a document type. Lookup queries accept a search term that defaults to
 * empty, and two of them can be limited to active workers. Per-user lookups, counts and neighbour
 * navigation complete the set.
 */
using LanreVex.WebApi.Contracts;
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
        IQueryable<VHrPrsnAutho> GetWorkersLookupItems(string searchTerm = "", bool getActiveWorkersOnly = false);
        IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false);
        IQueryable<VHrPrsnAutho> GetAllWorkers(string searchTerm = "");
        /// <summary>
        /// Unlike the other lookups, this one requires both worker and userId, and only searchTerm
        /// has a default.
        /// </summary>
        IQueryable<VHrPrsnAutho> GetLeaderWorkersLookupItems(string worker, int userId, string searchTerm = "");
        /// <summary>
        /// Every parameter is optional: with no arguments, worker and userId are null and all four
        /// flags are false, so each flag has to be set to true explicitly.
        /// </summary>
        List<WebApi.Contracts.FilterDropdownData.EmployeeFilterData> GetFilterDropdownData(
            string worker = null,
            int? userId = null,
            bool personOnlyLeader = false,
            bool hasOwnDataPermission = false,
            bool setAvatar = false,
            bool travelOrderOnlyLeader = false);
        IQueryable<VHrPrsnAutho> GetAll(EmployeePagedRequest data);
        IEnumerable<VHrPrsnAutho> GetWorkersForEvaluation(); 
        /// <summary>
        /// Takes a list of worker codes and returns a materialized list rather than a query.
        /// </summary>
        List<VHrPrsnAutho> AbsenceControlForWorkers(List<string> workers);
        List<string> GetLeaderWorkersCodes(string worker);
        IEnumerable<VHrPrsnTrvlAutho> GetTrvlAllWorkers(string docType);
        int GetActiveEmployeesCount(string acWorker);
        IQueryable<VHrPrsnAutho> GetEmployeesSideContent(EmployeePagedRequest data);
        VHrPrsnAutho GetByWorker(string Worker);
        VHrPrsnAutho GetByUserId(int userId);
        VHrPrsnAutho GetFirstEmployee();

        /// <summary>
        /// Returns a worker string rather than a record, and isPrevious picks the direction to step
        /// from the given worker.
        /// </summary>
        string GetNeighbourWorker(string worker, bool isPrevious);
    }
}
