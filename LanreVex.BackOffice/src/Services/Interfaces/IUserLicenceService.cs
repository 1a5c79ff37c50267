/*
 * Declares two ways to fetch licence lists asynchronously, one from an authentication request and
 * one from a token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IUserLicenceService
    {
        Task<List<UserLicence>> GetAuthUserLicences(AuthenticationRequest auth);

        Task<List<UserLicence>> GetUserLicences(string token);
    }
}
