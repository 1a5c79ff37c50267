/*
 * Returns the first VMnDefault row, or null when the set is empty, through an explicit interface
 * method.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnDefaultManager : BaseManager<VMnDefault>, IVMnDefaultManager
    {
        public VMnDefaultManager(PantheonDbContext context) : base(context) { }

        VMnDefault IVMnDefaultManager.Get()
        {
            return DbEntitySet.FirstOrDefault();
        }
    }
}
