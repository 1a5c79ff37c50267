/*
 * Declares the education client. Every member takes a token and a caller-supplied path string,
 * plus a body, id or id list where the operation needs one. Results range from single records and
 * collections to counts and new ids.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiEducationClient
    {
        /// <summary>
        /// Paging and filtering come from EducationPagedRequest, while path still selects the
        /// target.
        /// </summary>
        Task<PagedResult<Education>> GetEducationsAsync(string token, string path, EducationPagedRequest data);
        Task<EducationData> GetEducationAsync(string token, string path);
        Task<Education> GetSubjEducationAsync(string token, string path);
        Task<EducationFilterData> GetFilterDataAsync(string token, string path);
        Task<IEnumerable<EducationWorker>> GetRegisteredWorkersListAsync(string token, string path);
        /// <summary>
        /// CreateEducationAsync returns the single created Education, while AddEducationAsync
        /// returns a collection.
        /// </summary>
        Task<Education> CreateEducationAsync(string token, string path, Education education);
        Task<IEnumerable<Education>> AddEducationAsync(string token, string path, Education education);
        Task<Education> UpdateEducationAsync(string token, string path, Education education);
        /// <summary>
        /// Deletion is keyed by the int qId and reports only a bool.
        /// </summary>
        Task<bool> DeleteEducationAsync(string token, string path, int qId);
        Task<IEnumerable<Education>> DeleteRegisteredEducationAsync(string token, string path);
        /// <summary>
        /// Copying returns an int, while CopyRegisteredEducationAsync returns Education records.
        /// </summary>
        Task<int> CopyEducationAsync(string token, string path);
        Task<IEnumerable<Education>> CopyRegisteredEducationAsync(string token, string path);
        /// <summary>
        /// Takes a list of qIds and returns a list of ints.
        /// </summary>
        Task<List<int>> CopyEducationsAsync(string token, string path, List<int> qIds);
        Task<EducationWorker> GetEducationWorker(string token, string path);
    }
}
