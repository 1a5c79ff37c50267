/*
 * Declares loading the list of system parameters belonging to a master site id.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
	public interface ISiteParamManager
	{
		List<TRaMasterParamSys> FindByMasterSiteId(int masterSiteId);
	}
}
