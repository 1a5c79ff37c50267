/*
 * Loads all SalesByMonths rows through the context passed to BaseManager; ToList runs the query at
 * once, so rows are read before GetSalesByMonths returns.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000003Manager : BaseManager<DashData_0000003>, IDashData_0000003Manager
    {
        public DashData_0000003Manager(PantheonDbContext context) : base(context) { }

        public IEnumerable<DashData_0000003> GetSalesByMonths()
        {
            return Context.SalesByMonths
                .ToList();
        }
    }
}
