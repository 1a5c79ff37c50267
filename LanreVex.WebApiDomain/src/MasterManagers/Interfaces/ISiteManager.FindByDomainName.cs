/*
 * Finds the TRaMasterComSite that matches a domain name string.
 */
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
    public interface ISiteManager
    {
        TRaMasterComSite FindByDomainName(string domainName);
    }
}
