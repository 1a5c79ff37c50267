/*
 * Returns every domain_name from the master site table as an array, using a master context built
 * with its parameterless constructor.
 */
using System.Linq;
using FiscalizationLibrary.Data;

namespace FiscalizationLibrary.Managers
{
    public class MasterDataManager
    {
        public string[] GetAllSites()
        {
            using (var context = new LanreVex_MasterEntities())
            {
                var result = context.tRA_MasterComSite.Select(s => s.domain_name).ToArray();
                return result;
            }
        }
    }
}
