/*
 * Manages worker work experiences and serves entrance, cease and benefited experience lookups.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IWorkBookV2Service
    {
        /// <summary>
        /// Takes a list and returns nothing, while single create and update return the experience.
        /// </summary>
        void SaveWorkerExperiences(List<EmployeeWorkExperience> experiences);
        /// <summary>
        /// Takes no search argument, unlike the other lookups, whose search defaults to null.
        /// </summary>
        IEnumerable<Select2Response> GetBenefitedExperinecesInc();
        EmployeeWorkExperience UpdateWorkerExperience(EmployeeWorkExperience experience);
        /// <summary>
        /// Takes both worker and id and reports the outcome as a bool.
        /// </summary>
        bool DeleteWorkerExperience(string worker, int id);
        EmployeeWorkExperience CreateWorkerExperience(EmployeeWorkExperience experience);
        IEnumerable<Select2Response> GetEntranceCauses(string search = null);
        IEnumerable<Select2Response> GetCeaseCauses(string search = null);
        IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = null);
    }
}
