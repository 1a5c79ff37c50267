/*
 * Declares a lookup of web licences filtered by an optional search term.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ISysLicenceService
    {
        Task<List<SysLicence>> GetWebLicences(string searchTerm = "");
    }
}
