/*
 * Declares one async read of a PaTask by id that also takes a ClaimsPrincipal.
 */
using LanreVex.WebApi.Contracts;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface ITaskV2Service
    {
        Task<PaTask> GetTask(int id, ClaimsPrincipal user);
    }
}
