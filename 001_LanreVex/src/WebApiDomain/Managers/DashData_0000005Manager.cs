/*
 * Loads all SupplierObligations rows through the context passed to BaseManager; ToList runs the
 * query at once, so rows are read before GetSupplierObligations returns.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000005Manager : BaseManager<DashData_0000005>, IDashData_0000005Manager
    {
        public DashData_0000005Manager(PantheonDbContext context) : base(context) { }

        public IEnumerable<DashData_0000005> GetSupplierObligations()
        {
            return Context.SupplierObligations.ToList();
        }
    }
}
