/*
 * Reads one DashData_0000000 record from the SaleReoL set of the context passed to BaseManager;
 * GetReoL returns the first row, or null when the set is empty.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000000Manager : BaseManager<DashData_0000000>, IDashData_0000000Manager
    {
        public DashData_0000000Manager(PantheonDbContext context) : base(context) { }

        public DashData_0000000 GetReoL()
        {
            return Context.SaleReoL.FirstOrDefault();
        }

    }
}
