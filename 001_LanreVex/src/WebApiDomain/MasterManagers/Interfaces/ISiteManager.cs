/*
 * Declares looking up a master site record by its domain name.
 */
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
	public interface ISiteManager
	{
		TRaMasterComSite FindByDomainName(string domainName);
	}
}
