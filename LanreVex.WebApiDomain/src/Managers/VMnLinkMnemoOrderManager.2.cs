/*
 * Finds the link row whose AcLnkKey equals the given key, returning null when there is none. The
 * method is reachable only through the IVMnLinkMnemoOrderManager interface.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnLinkMnemoOrderManager : BaseManager<VMnLinkMnemoOrder>, IVMnLinkMnemoOrderManager
    {
        public VMnLinkMnemoOrderManager(PantheonDbContext context) : base(context)
        { }
        VMnLinkMnemoOrder IVMnLinkMnemoOrderManager.GetByAcLnkKey(string acKey)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcLnkKey == acKey);
        }
    }
}
