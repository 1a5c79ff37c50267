/*
 * Finds a link row by AcLnkKey and returns the first match, or null if there is none; with no
 * ordering, the database decides which of several matches comes back.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnLinkMnemoOrderManager : BaseManager<VMnLinkMnemoOrder>,IVMnLinkMnemoOrderManager
    {
        public VMnLinkMnemoOrderManager(PantheonDbContext context) : base(context)
        {
        }

        VMnLinkMnemoOrder IVMnLinkMnemoOrderManager.GetByAcLnkKey(string acKey)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcLnkKey == acKey);
        }
    }
}
