/*
 * Declares one lookup that returns system parameter rows for a master site id as a list.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces;

public interface ISiteParamManager 
{
    List<TRaMasterParamSys> FindByMasterSiteId(int masterSiteId);
}
