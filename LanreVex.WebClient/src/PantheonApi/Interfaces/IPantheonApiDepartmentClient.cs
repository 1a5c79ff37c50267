/*
 * Declares two asynchronous department queries, a filtered search and a full list, each taking a
 * token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDepartmentClient
    {
        Task<List<PaDepartment>> GetFilteredDepartmentsAsync(string token, string search);
        Task<List<PaDepartment>> GetAsync(string token);
    }
}
