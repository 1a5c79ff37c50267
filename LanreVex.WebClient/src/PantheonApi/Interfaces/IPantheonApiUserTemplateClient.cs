/*
 * Declares a client contract with one call, which returns the user templates for a given name.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiUserTemplateClient
    {
        Task<List<UserTemplateData>> GetByNameAsync(string token, string name);
    }
}
