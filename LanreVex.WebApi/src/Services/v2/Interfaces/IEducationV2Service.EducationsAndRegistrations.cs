/*
 * Provides education lookups for performers, names and workers, record navigation, and
 * single-education reads and writes. It also covers registered-worker updates and copying.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEducationV2Service
    {
        IEnumerable<string> GetPerformers(string search = "");
        IEnumerable<string> GetEducationNames(string search = "");
        IEnumerable<EmployeeFilterData> GetWorkers(string search = "");
        /// <summary>
        /// The nullable result allows no neighbour to be reported; isPrevious picks the direction
        /// from id.
        /// </summary>
        int? GetNeighbour(int id, bool isPrevious);
        /// <summary>
        /// Takes a nullable id, so null is an accepted argument.
        /// </summary>
        EducationDataDto GetEducation(int? id);
        IEnumerable<LookupResponse> GetEducations(string search = "");
        EducationDto CreateEducation(EducationDto education);
        EducationDto UpdateEducation(EducationDto education);
        EducationDto UpdateRegisteredWorkerEducation(EducationDto education);
        EducationDto CopyRegisteredEducation(int qId);
    }
}
