/*
 * Declares one lookup of a master site record by its domain name.
 */
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiLibs.Masters;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces;

public interface ISiteManager
{
    TRaMasterComSite FindByDomainName(string domainName);
}
