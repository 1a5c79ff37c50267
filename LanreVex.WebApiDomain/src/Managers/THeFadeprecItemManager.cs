/*
 * Looks up a single depreciation item by inventory number and type code, returning the first match
 * or null.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeFadeprecItemManager : BaseManager<THeFadeprecItem>, ITHeFadeprecItemManager
    {
        public THeFadeprecItemManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// ITHeFadeprecItemManager.
        /// </summary>
        THeFadeprecItem ITHeFadeprecItemManager.GetByInventNumAndType(string acInventNum, string type)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcInventNum == acInventNum && x.AcType == type);
        }
    }
}
