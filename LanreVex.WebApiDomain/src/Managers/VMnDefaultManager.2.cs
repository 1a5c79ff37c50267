/*
 * Returns the first row of the default-settings view, or null when it is empty. The method is an
 * explicit interface implementation, callable only through IVMnDefaultManager.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnDefaultManager : BaseManager<VMnDefault>, IVMnDefaultManager
    {
        public VMnDefaultManager(PantheonDbContext context) : base(context)
        { }

        VMnDefault IVMnDefaultManager.Get()
        {
            return DbEntitySet.FirstOrDefault();
        }
    }
}
