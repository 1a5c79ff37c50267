/*
 * Returns the TRaMasterParamSys rows for an integer master site id as a built List.
 */
using LanreVex.WebApiDomain.MasterModels;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
    public interface ISiteParamManager
    {
        List<TRaMasterParamSys> FindByMasterSiteId(int masterSiteId);
    }
}
