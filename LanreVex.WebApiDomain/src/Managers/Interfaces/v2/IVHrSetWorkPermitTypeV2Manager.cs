/*
 * Declares one query of work permit names that takes both a permit type and a search term.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVHrSetWorkPermitTypeV2Manager
{
    IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type, string searchTerm);
}
