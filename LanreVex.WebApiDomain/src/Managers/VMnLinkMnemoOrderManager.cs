/*
 * Finds the first VMnLinkMnemoOrder row whose AcLnkKey equals the given key.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnLinkMnemoOrderManager : BaseManager<VMnLinkMnemoOrder>, IVMnLinkMnemoOrderManager
    {
        public VMnLinkMnemoOrderManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// This is explicit, so callers reach it only through IVMnLinkMnemoOrderManager. It returns
        /// null when no key matches.
        /// </summary>
        VMnLinkMnemoOrder IVMnLinkMnemoOrderManager.GetByAcLnkKey(string acKey)
        {
            return this.DbEntitySet.Where(x => x.AcLnkKey == acKey).FirstOrDefault();
        }
    }

}
