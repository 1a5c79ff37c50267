/*
 * Declares work-book operations for an employee: loading data and work experiences, creating,
 * saving and deleting experiences, cause and benefited-experience lookups, and chart
 * recalculation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IWorkBookService
    {
        #region '-- View Methods --'

        Task<PaEmployee> GetWorkBookData(string worker);
        Task<EmployeeWorkBookData> GetWorkerExperiences(string worker);
        Task<EmployeeWorkExperience> CreateWorkExperience(EmployeeWorkExperience model);
        Task<StatusResponse> SaveWorkBookData(List<EmployeeWorkExperience> model);
        Task<StatusResponse> DeleteWorkExperience(string worker, int id);
        Task<IEnumerable<Select2Response>> GetEntranceCauses();
        Task<IEnumerable<Select2Response>> GetCeaseCauses();
        Task<IEnumerable<BenefitedExperienceLookupItems>> GetBenefitedExperiences();
        /// <summary>
        /// The only synchronous member here; it returns nothing, so its effect cannot be awaited.
        /// </summary>
        void PopulateDataForBeneLOS(EmployeeWorkExperience model);
        /// <summary>
        /// Returns the same EmployeeWorkBookData type as GetWorkerExperiences, built from a
        /// LOSChartCalculation input.
        /// </summary>
        Task<EmployeeWorkBookData> RecalculateWorkBookChart(LOSChartCalculation data);
        #endregion
    }
}
