/*
 * Looks up VHrSetWorkPermitIssuer records, either one by issuer string or all of them as a
 * composable query.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetWorkPermitIssuerManager
{
    VHrSetWorkPermitIssuer GetByIssuer(string issuer);
    IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers();
}
