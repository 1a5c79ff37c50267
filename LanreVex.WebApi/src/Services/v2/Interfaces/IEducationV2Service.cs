/*
 * Declares education lookups that each take a search string defaulting to empty, plus reading,
 * navigation, creation, update and copying of education records.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using FilterDropdownData = LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEducationV2Service
    {
        IEnumerable<string> GetPerformers(string search = "");

        IEnumerable<string> GetEducationNames(string search = "");

        IEnumerable<FilterDropdownData.EmployeeFilterData> GetWorkers(string search = "");

        /// <summary>
        /// Returns a nullable id of the adjacent record, where isPrevious selects the direction, so
        /// callers must handle null.
        /// </summary>
        int? GetNeighbour(int id, bool isPrevious);

        /// <summary>
        /// Takes a nullable id, so callers may pass null.
        /// </summary>
        EducationDataDto GetEducation(int? id);

        IEnumerable<LookupResponse> GetEducations(string search = "");

        EducationDto CreateEducation(EducationDto education);

        EducationDto UpdateEducation(EducationDto education);

        EducationDto UpdateRegisteredWorkerEducation(EducationDto education);

        /// <summary>
        /// Takes the qId of an existing registered education and returns an EducationDto.
        /// </summary>
        EducationDto CopyRegisteredEducation(int qId);
    }
}
