/*
 * Declares one query of work permit issuers that takes a required search term with no default.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVHrSetWorkPermitIssuerV2Manager
{
    IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers(string searchTerm);
}
