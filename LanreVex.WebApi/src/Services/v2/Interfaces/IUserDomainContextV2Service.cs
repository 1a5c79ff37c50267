/*
 * Declares an asynchronous read of the domain names available as strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IUserDomainContextV2Service
    {
        Task<List<string>> GetAvailableDomains();
    }
}
